/*
 * Lays out the scene once, when it starts, for the level number saved under CurrentLevel. It moves
 * each car, end point, animal and man object onto the position of a marker object picked by index.
 * Some objects also get an extra rotation. Each level chooses its own marker indices, so every
 * inspector-filled array must be long enough for the largest index any level uses. A level outside
 * 1 to 20 matches no branch and leaves every object where the scene placed it.
 */
using UnityEngine;

public class Parkingposition : MonoBehaviour
{
    /// <summary>
    /// Markers for animal positions; level 19 reads index 22, so this array needs at least 23
    /// entries.
    /// </summary>
    public GameObject[] Animalparking;

    /// <summary>
    /// Markers for car positions; level 19 reads index 23, so this array needs at least 24 entries.
    /// </summary>
    public GameObject[] carparking;

    /// <summary>
    /// Car transforms being placed. One-car levels set only entry 0 and two-car levels also set
    /// entry 1, so this array needs two entries for levels 5, 9, 10, 13 to 15 and 17 to 20.
    /// </summary>
    public Transform[] parking;
    /// <summary>
    /// End-point transforms, set with the same index as the parking entry of that level, so this
    /// array also needs two entries for the two-car levels.
    /// </summary>
    public Transform[] Endparking;

    /// <summary>
    /// Markers for end-point positions; the highest index used is 11, so this array needs 12
    /// entries.
    /// </summary>
    public GameObject[] Endparkcol;
    /// <summary>
    /// In every level, the animal moved uses the same index as the Endparkcol marker chosen for
    /// that level (for example 5 and 5 in level 2). Index 11 is the highest, so this array needs 12
    /// entries.
    /// </summary>
    public Transform[] animals;

    /// <summary>
    /// Man transforms, indexed like parking: entry 0 only, or entries 0 and 1 in two-car levels.
    /// </summary>
    public Transform[] man;

    /// <summary>
    /// Markers for man positions; level 20 reads index 25, so this array needs 26 entries.
    /// </summary>
    public GameObject[] menpos;



    /// <summary>
    /// Overwritten in Start, so a value set in the inspector has no effect on the layout.
    /// </summary>
    public int level;

    // Use this for initialization
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key was never saved, and 0 matches no branch, so
        // nothing is moved in that case.
        level = PlayerPrefs.GetInt("CurrentLevel");
        Debug.Log(level);
        // Level 1 uses one car. Only positions are copied from the markers, not their rotations.
        // Transform.Rotate adds the given Euler angles, in local space, to the object's current
        // rotation, so the rotation the object has in the scene still counts.
        if (level == 1)
        {



            parking[0].transform.position = carparking[1].transform.position;
            parking[0].transform.Rotate(-8, 0, 0);

            Endparking[0].transform.position = Endparkcol[0].transform.position;
            Endparking[0].transform.Rotate(0, 4, 0);


            animals[0].transform.position = Animalparking[1].transform.position;


            man[0].transform.position = menpos[1].transform.position;



        }
        // Level 2: the car setup here (carparking[0] with Rotate(2, 0, -25) and menpos[0]) is
        // reused for the second car in levels 5 and 19.
        if (level == 2)
        {

            parking[0].transform.position = carparking[0].transform.position;
            parking[0].transform.Rotate(2, 0, -25);
            Endparking[0].transform.position = Endparkcol[5].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);


            // The same animal, marker and rotation appear again in level 5.
            animals[5].transform.position = Animalparking[0].transform.position;
            animals[5].transform.Rotate(-15, 180, 0);

            man[0].transform.position = menpos[0].transform.position;



        }
        // Level 3: Endparkcol[2] gets Rotate(4, 4, 90) in every level that uses it (levels 3, 6,
        // 14 and 18).
        if (level == 3)
        {
            parking[0].transform.position = carparking[5].transform.position;
            parking[0].transform.Rotate(0, -7, -96);
            Endparking[0].transform.position = Endparkcol[2].transform.position;
            Endparking[0].transform.Rotate(4, 4, 90);


            animals[2].transform.position = Animalparking[4].transform.position;


            man[0].transform.position = menpos[2].transform.position;


        }
        // Level 4: this carparking[2] placement and rotation are reused for parking[1] in level 9.
        if (level == 4)
        {

            parking[0].transform.position = carparking[2].transform.position;
            parking[0].transform.Rotate(12, 18, 90);
            Endparking[0].transform.position = Endparkcol[3].transform.position;
            Endparking[0].transform.Rotate(6, -2, 90);
            animals[3].transform.position = Animalparking[2].transform.position;


            man[0].transform.position = menpos[3].transform.position;

        }
        // Level 5 is the first with two cars. Entries 0 and 1 of parking, Endparking, animals'
        // markers and man are all set. parking[1] and man[1] repeat level 2's car exactly.
        if (level == 5)
        {
            parking[0].transform.position = carparking[3].transform.position;
            parking[0].transform.Rotate(-5, -2, 55);

            parking[1].transform.position = carparking[0].transform.position;
            parking[1].transform.Rotate(2, 0, -25);



            Endparking[0].transform.position = Endparkcol[4].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);
            Endparking[1].transform.position = Endparkcol[5].transform.position;
            Endparking[1].transform.Rotate(0, 0, 90);


            animals[5].transform.position = Animalparking[0].transform.position;
            animals[5].transform.Rotate(-15, 180, 0);

            animals[4].transform.position = Animalparking[3].transform.position;
            animals[4].transform.Rotate(0, 90, 0);

            man[0].transform.position = menpos[4].transform.position;
            man[1].transform.position = menpos[0].transform.position;


        }
        // Level 6: carparking[17] is used again in level 15, where it gets Rotate(0, 0, 120)
        // instead of (0, -4, 120).
        if (level == 6)
        {
            parking[0].transform.position = carparking[17].transform.position;
            parking[0].transform.Rotate(0, -4, 120);
            Endparking[0].transform.position = Endparkcol[2].transform.position;
            Endparking[0].transform.Rotate(4, 4, 90);


            animals[2].transform.position = Animalparking[16].transform.position;
            animals[2].transform.Rotate(0, 145, 350);



            man[0].transform.position = menpos[5].transform.position;

        }
        // Level 7 uses one car with carparking[18], Endparkcol[7] and menpos[6].
        if (level == 7)
        {
            parking[0].transform.position = carparking[18].transform.position;
            parking[0].transform.Rotate(0, 0, 90);
            Endparking[0].transform.position = Endparkcol[7].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);


            animals[7].transform.position = Animalparking[17].transform.position;
            animals[7].transform.Rotate(0, 50, 0);

            man[0].transform.position = menpos[6].transform.position;

        }
        // Level 8 uses one car with carparking[7], Endparkcol[8] and menpos[7].
        if (level == 8)
        {

            parking[0].transform.position = carparking[7].transform.position;
            parking[0].transform.Rotate(0, -10, 125);
            Endparking[0].transform.position = Endparkcol[8].transform.position;
            Endparking[0].transform.Rotate(0, -3, 90);


            animals[8].transform.position = Animalparking[6].transform.position;
            // A 360-degree turn on x equals no turn, and 358 on z equals -2, so this acts like
            // Rotate(0, 180, -2).
            animals[8].transform.Rotate(360, 180, 358);


            man[0].transform.position = menpos[7].transform.position;

        }
        // Level 9: parking[0] matches level 20's first car, and parking[1] repeats level 4's car.
        if (level == 9)
        {
            parking[0].transform.position = carparking[16].transform.position;
            parking[0].transform.Rotate(0, 0, 98);
            parking[1].transform.position = carparking[2].transform.position;
            parking[1].transform.Rotate(12, 18, 90);


            Endparking[0].transform.position = Endparkcol[9].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);
            Endparking[1].transform.position = Endparkcol[10].transform.position;
            Endparking[1].transform.Rotate(0, 0, 90);

            animals[9].transform.position = Animalparking[15].transform.position;
            animals[9].transform.Rotate(0, 180, 0);


            animals[10].transform.position = Animalparking[3].transform.position;
            animals[10].transform.Rotate(-5, 270, 0);




            man[0].transform.position = menpos[8].transform.position;
            man[1].transform.position = menpos[4].transform.position;

        }
        // Level 10: Endparking[1] sits on Endparkcol[0] with no added rotation, unlike level 1,
        // which turns it by (0, 4, 0).
        if (level == 10)
        {

            parking[0].transform.position = carparking[12].transform.position;
            parking[0].transform.Rotate(0, 0, 70);
            parking[1].transform.position = carparking[6].transform.position;
            parking[1].transform.Rotate(0, 14, 80);

            Endparking[0].transform.position = Endparkcol[11].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);
            Endparking[1].transform.position = Endparkcol[0].transform.position;



            animals[11].transform.position = Animalparking[11].transform.position;



            animals[0].transform.position = Animalparking[5].transform.position;



            man[0].transform.position = menpos[9].transform.position;
            man[1].transform.position = menpos[10].transform.position;

        }
        // Level 11 is the only level that uses Endparkcol[1] and animals[1].
        if (level == 11)
        {
            parking[0].transform.position = carparking[15].transform.position;
            parking[0].transform.Rotate(0, -5, 60);


            Endparking[0].transform.position = Endparkcol[1].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);



            animals[1].transform.position = Animalparking[14].transform.position;
            animals[1].transform.Rotate(0, 90, 0);


            man[0].transform.position = menpos[11].transform.position;

        }
        // Level 12 uses one car with carparking[9], Endparkcol[4] and menpos[12]; menpos[12] is
        // used again for man[1] in level 15.
        if (level == 12)
        {
            parking[0].transform.position = carparking[9].transform.position;
            parking[0].transform.Rotate(0, 3, 5);
            Endparking[0].transform.position = Endparkcol[4].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);


            animals[4].transform.position = Animalparking[8].transform.position;



            man[0].transform.position = menpos[12].transform.position;

        }
        // Level 13: parking[1] here uses the same marker and rotation as parking[1] in level 20.
        if (level == 13)
        {

            parking[0].transform.position = carparking[20].transform.position;
            parking[0].transform.Rotate(0, 0, 70);
            parking[1].transform.position = carparking[11].transform.position;
            parking[1].transform.Rotate(0, -5, 70);


            Endparking[0].transform.position = Endparkcol[3].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);
            Endparking[1].transform.position = Endparkcol[5].transform.position;
            Endparking[1].transform.Rotate(0, 0, 90);


            animals[3].transform.position = Animalparking[19].transform.position;
            animals[3].transform.Rotate(-24, 0, 0);

            animals[5].transform.position = Animalparking[10].transform.position;

            man[0].transform.position = menpos[13].transform.position;
            man[1].transform.position = menpos[14].transform.position;
        }
        // Level 14: Endparking[1] on Endparkcol[7] gets no rotation here, while level 7 turns the
        // same marker's end point by (0, 0, 90).
        if (level == 14)
        {
            parking[0].transform.position = carparking[19].transform.position;
            parking[0].transform.Rotate(0, 0, 65);

            parking[1].transform.position = carparking[5].transform.position;
            parking[1].transform.Rotate(0, -8, 83);

            Endparking[0].transform.position = Endparkcol[2].transform.position;
            Endparking[0].transform.Rotate(4, 4, 90);

            Endparking[1].transform.position = Endparkcol[7].transform.position;


            animals[2].transform.position = Animalparking[18].transform.position;
            animals[2].transform.Rotate(0, 90, 0);

            animals[7].transform.position = Animalparking[4].transform.position;
            animals[7].transform.Rotate(0, 180, 0);

            man[0].transform.position = menpos[15].transform.position;
            man[1].transform.position = menpos[16].transform.position;




        }
        // Level 15: the end points and animals use indices 0 and 10, the same pair as level 19,
        // but with different markers and rotations for the animals.
        if (level == 15)
        {
            parking[0].transform.position = carparking[17].transform.position;
            parking[0].transform.Rotate(0, 0, 120);

            parking[1].transform.position = carparking[6].transform.position;
            parking[1].transform.Rotate(0, 15, 75);



            Endparking[0].transform.position = Endparkcol[0].transform.position;

            Endparking[1].transform.position = Endparkcol[10].transform.position;
            Endparking[1].transform.Rotate(0, 0, 90);


            animals[0].transform.position = Animalparking[16].transform.position;
            animals[0].transform.Rotate(0, 180, 0);

            animals[10].transform.position = Animalparking[8].transform.position;
            animals[10].transform.Rotate(0, 180, 0);

            man[0].transform.position = menpos[17].transform.position;
            man[1].transform.position = menpos[12].transform.position;



        }
        // Level 16: a 195-degree z rotation is the same as -165 degrees. Level 17 reuses this car
        // setup for parking[0].
        if (level == 16)
        {
            parking[0].transform.position = carparking[22].transform.position;
            parking[0].transform.Rotate(0, 0, 195);


            Endparking[0].transform.position = Endparkcol[11].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);


            animals[11].transform.position = Animalparking[21].transform.position;
            animals[11].transform.Rotate(180, 90, 170);



            man[0].transform.position = menpos[18].transform.position;



        }
        // Level 17 uses two cars; both of its end points use markers shared with other levels (7
        // and 9).
        if (level == 17)
        {
            parking[0].transform.position = carparking[22].transform.position;
            parking[0].transform.Rotate(0, 0, 195);
            parking[1].transform.position = carparking[10].transform.position;
            parking[1].transform.Rotate(0, 0, 150);


            Endparking[0].transform.position = Endparkcol[7].transform.position;

            Endparking[1].transform.position = Endparkcol[9].transform.position;
            Endparking[1].transform.Rotate(0, 0, 90);


            animals[7].transform.position = Animalparking[21].transform.position;

            animals[9].transform.position = Animalparking[9].transform.position;
            // 200 degrees on both x and z is the same as -160 on each; the net orientation depends
            // on the rotation the animal already has.
            animals[9].transform.Rotate(200, 0, 200);


            man[0].transform.position = menpos[19].transform.position;
            man[1].transform.position = menpos[20].transform.position;


        }
        // Level 18: Endparking[1] repeats level 8's marker and rotation, and Endparking[0] repeats
        // level 3's.
        if (level == 18)
        {
            parking[0].transform.position = carparking[13].transform.position;
            parking[0].transform.Rotate(0, -5, 70);
            parking[1].transform.position = carparking[8].transform.position;
            parking[1].transform.Rotate(0, 0, -10);


            Endparking[0].transform.position = Endparkcol[2].transform.position;
            Endparking[0].transform.Rotate(4, 4, 90);

            Endparking[1].transform.position = Endparkcol[8].transform.position;
            Endparking[1].transform.Rotate(0, -3, 90);


            animals[2].transform.position = Animalparking[12].transform.position;

            animals[8].transform.position = Animalparking[7].transform.position;
            animals[8].transform.Rotate(0, 150, 0);

            man[0].transform.position = menpos[21].transform.position;
            man[1].transform.position = menpos[22].transform.position;


        }
        // Level 19 reads carparking[23], the largest car-marker index. parking[1] and man[1]
        // repeat level 2's car exactly.
        if (level == 19)
        {
            parking[0].transform.position = carparking[23].transform.position;
            parking[0].transform.Rotate(-4, 0, 15);
            parking[1].transform.position = carparking[0].transform.position;
            parking[1].transform.Rotate(2, 0, -25);


            Endparking[0].transform.position = Endparkcol[0].transform.position;


            Endparking[1].transform.position = Endparkcol[10].transform.position;
            Endparking[1].transform.Rotate(0, 0, 90);


            animals[0].transform.position = Animalparking[22].transform.position;
            animals[0].transform.Rotate(200, 180, 200);

            animals[10].transform.position = Animalparking[0].transform.position;
            animals[10].transform.Rotate(-20, 180, 0);

            man[0].transform.position = menpos[23].transform.position;
            man[1].transform.position = menpos[0].transform.position;


        }
        // Level 20 is the last handled level and reads menpos[24] and menpos[25], the largest
        // man-marker indices. Any saved level above 20 gets no layout.
        if (level == 20)
        {
            parking[0].transform.position = carparking[16].transform.position;
            parking[0].transform.Rotate(0, 0, 98);
            parking[1].transform.position = carparking[11].transform.position;
            parking[1].transform.Rotate(0, -5, 70);

            Endparking[0].transform.position = Endparkcol[5].transform.position;
            Endparking[0].transform.Rotate(0, 0, 90);

            Endparking[1].transform.position = Endparkcol[11].transform.position;
            Endparking[1].transform.Rotate(0, 0, 90);


            animals[5].transform.position = Animalparking[14].transform.position;
            animals[5].transform.Rotate(180, 0, 200);

            animals[11].transform.position = Animalparking[10].transform.position;
            animals[11].transform.Rotate(-10, 0, 10);


            man[0].transform.position = menpos[24].transform.position;
            man[1].transform.position = menpos[25].transform.position;



        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
