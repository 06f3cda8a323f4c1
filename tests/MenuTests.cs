/*
 * Runs the loading and menu scenes through the SceneTest helpers. Loading tests advance time in
 * 0.1 second waits until the gameplay scene is reported as activated, then check how long each
 * progress style took. Menu tests point HttpClient.DefaultProxy at a local port, which new
 * HttpClient instances use, so the promo downloads either fail or are served by a Python server
 * from stubs/promo.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The loading scene and the menu scene.
public class MenuTests : SceneTest
{
    // A loopback port that nothing listens on.
    static int FreePort()
    {
        // Port 0 lets the system pick a free port, and stopping the listener leaves nothing there,
        // so a proxy on that port refuses connections.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Theory]
    [InlineData("StraightProgress", 2.0, 2.1)]
    [InlineData("CircularProgress", 5.0, 5.1)]
    [InlineData("BulletProgress", 21.0, 21.2)]
    public void LoadingScreenLetsTheGameplaySceneIn(string style, double from, double to)
    {
        Build("loading", style);
        // The 30 second cap ends the loop if activation never comes, so the range check fails
        // rather than the test hanging.
        while (!Output.Contains("Scene activated: gameplay") && Engine.time < 30)
            Run("wait 0.1");
        // The 0.01 margin covers float drift from summing 0.1 steps, so StraightProgress must
        // activate between 1.99 and 2.11 seconds.
        Assert.InRange(Engine.time, from - 0.01, to + 0.01);
    }

    // With no scene to load, each style runs to its end.
    [Theory]
    [InlineData("StraightProgress")]
    [InlineData("CircularProgress")]
    [InlineData("BulletProgress")]
    public void LoadingScreenWithNoSceneNameRunsToItsEnd(string style)
    {
        Build("loading", style);
        Get<ProgressHandler>("ProgressHandler").SceneName = "";
        // 25 seconds outlasts the slowest style, BulletProgress, which activates at about 21
        // seconds.
        Run("wait 25");
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void TurntableTurnsTenDegreesASecond()
    {
        // A refused proxy makes the promo downloads fail quickly, so the menu builds without the
        // network.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FreePort());
        Build("menu");
        Run("wait 1");
        float angle = Get("turntable").transform.eulerAngles.y;
        Run("wait 2");
        Assert.Equal(angle + 20, Get("turntable").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void CrossPromotionShowsThePickedAppAndOpensItsLink()
    {
        string folder = AppContext.BaseDirectory;
        // Walks up from the test binary folder; if no ancestor has stubs/promo, the folder
        // eventually becomes null and Path.Combine throws.
        while (!Directory.Exists(Path.Combine(folder, "stubs", "promo")))
            folder = Path.GetDirectoryName(folder);
        folder = Path.Combine(folder, "stubs", "promo");
        int port = FreePort();
        ProcessStartInfo start = new ProcessStartInfo("python3") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(folder, "server.py"));
        start.ArgumentList.Add(port.ToString());
        using (Process host = Process.Start(start))
        {
            try
            {
                // Waits for the server's first printed line before any request is sent.
                host.StandardOutput.ReadLine();
                HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
                Build("menu");
                Run("wait 1");
                readTxtURL promo = Get<readTxtURL>("promo");
                // titles.txt holds records split by '^' and fields split by '|', and the third
                // field of the picked record is the link.
                string[] record = File.ReadAllText(Path.Combine(folder, "Ads", "titles.txt")).Split('^')[promo.rndNumber].Split('|');
                Assert.Equal(3, promo.rnd);
                Assert.Equal(record[2], promo.linkURL);
                Assert.Equal(64, Get<Image>("btn0").sprite.rect.width);
                Assert.Same(Get<Image>("btn0").sprite, Get<Image>("btn1").sprite);
                Run("click onClickLink");
                Assert.Contains("OpenURL: " + record[2] + "\n", Output);
            }
            finally
            {
                // Killing the server in finally stops it even when an assertion throws.
                host.Kill();
            }
        }
    }

    [Fact]
    public void CrossPromotionHidesBothButtonsWhenThePromoHostCannotBeReached()
    {
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FreePort());
        Build("menu");
        Run("wait 0.3");
        Assert.False(Get("btn0").activeSelf || Get("btn1").activeSelf);
    }
}
