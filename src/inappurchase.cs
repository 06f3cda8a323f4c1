// The car bought and picked in the shop, which is not in this code; 0 is the first car.
public class inappurchase
{
    public static int count;
}
