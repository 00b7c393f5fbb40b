/*
 * Exercises ManageAD and RemoteFileAPI against the local HTTP server that ADUrl points to by
 * default, and against a one-request HttpListener of the test's own for lists and bodies chosen
 * per test. Load points ADUrl at that listener, Serve answers one request while the fetch runs,
 * and the TearDown puts ADUrl back so each test starts from the same setting.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using NUnit.Framework;
using TestForm.AD;

[TestFixture]
public class ManageADTests
{
    [TearDown]
    public void RestoreSetting()
    {
        // Settings.Default is shared by every test in the process, so a retargeted ADUrl would
        // otherwise send the next GetADInfo to a closed listener.
        Helpers.SetADUrl(Helpers.ListUrl);
    }

    [Test]
    public void ParsesTheStandInsListAndSwitchesInTurn()
    {
        ManageAD manage = new ManageAD();
        manage.GetADInfo();
        Assert.IsTrue(manage.result);
        Assert.AreEqual(3000, manage.time);
        Assert.AreEqual("第一条广告：本地广告服务的替身", manage.currentAD.txt);
        Assert.AreEqual("https://store.example/1", manage.currentAD.url);
        Assert.AreEqual("http://127.0.0.1:8080/ad1.png", manage.currentAD.img);
        Assert.AreEqual(400, manage.GetImage().Width);

        manage.SwitchAD();
        Assert.AreEqual("https://store.example/2", manage.currentAD.url);
        manage.SwitchAD();
        // One switch gives the second advert and two more give the first again, so the list holds
        // three adverts: index 0, 1, 2, 0.
        manage.SwitchAD();
        Assert.AreEqual("https://store.example/1", manage.currentAD.url);
    }

    /// <summary>
    /// Serves one body from a listener of the test's own, as the stand-in's files are fixed, while
    /// fetch runs; a chunked body is sent with no length.
    /// </summary>
    static void Serve(byte[] body, bool chunked, Action fetch)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:18080/");
        listener.Start();
        Thread server = new Thread(() =>
        {
            // GetContext blocks until fetch sends its request; only that one request is answered.
            HttpListenerContext context = listener.GetContext();
            if (chunked)
                context.Response.SendChunked = true;
            else
                context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        });
        server.Start();
        fetch();
        // Waits at most five seconds, so a server thread that never got its request does not hang
        // the test.
        server.Join(5000);
        listener.Close();
    }

    static ManageAD Load(string list)
    {
        Helpers.SetADUrl("http://127.0.0.1:18080/ad.txt");
        ManageAD manage = new ManageAD();
        Serve(Encoding.UTF8.GetBytes(list), false, manage.GetADInfo);
        return manage;
    }

    [Test]
    public void MalformedListsGiveNoAdverts()
    {
        // Each list breaks a different rule: an interval that isn't a number, an interval of 0,
        // lines with no [text], and an empty body.
        foreach (string list in new[] { "soon\n[text]<link>(image)", "0\n[text]<link>(image)", "1000\nno brackets\n\n", "" })
        {
            ManageAD manage = Load(list);
            Assert.IsFalse(manage.result, list);
            Assert.IsNull(manage.currentAD, list);
            // With no adverts SwitchAD returns at once, leaving currentAD null.
            manage.SwitchAD();
            Assert.IsNull(manage.GetImage(), list);
        }

        // The blank line is skipped for having no text; the advert without (image) still counts
        // and yields no image.
        ManageAD textOnly = Load("1000\n\n[text only]\n");
        Assert.IsTrue(textOnly.result);
        Assert.AreEqual("text only", textOnly.currentAD.txt);
        Assert.IsNull(textOnly.GetImage());
    }

    [Test]
    public void RemoteFileAPIReadsTheStandInsFiles()
    {
        byte[] image = File.ReadAllBytes(Helpers.StubFile("ad1.png"));
        Assert.AreEqual("200", RemoteFileAPI.GetWebStatusCode("http://127.0.0.1:8080/ad1.png", 3000));
        StringAssert.Contains("404", RemoteFileAPI.GetWebStatusCode("http://127.0.0.1:8080/none.png", 3000));
        Assert.AreEqual(image.Length, RemoteFileAPI.GetUrlFileContentLength("http://127.0.0.1:8080/ad1.png"));
        CollectionAssert.AreEqual(image, RemoteFileAPI.GetUrlFileToBytes("http://127.0.0.1:8080/ad1.png"));
        byte[] chunked = null;
        Serve(image, true, () => chunked = RemoteFileAPI.GetUrlFileToBytes("http://127.0.0.1:18080/ad1.png"));
        CollectionAssert.AreEqual(image, chunked);
        Assert.Throws<IOException>(() => RemoteFileAPI.GetUrlFileToBytes("http://127.0.0.1:8080/none.png"));
        Assert.AreEqual(File.ReadAllLines(Helpers.StubFile("ad.txt")), RemoteFileAPI.getUrlFileToStringArray(Helpers.ListUrl, Encoding.UTF8));
        Assert.IsEmpty(RemoteFileAPI.getUrlFileToStringArray("http://127.0.0.1:1/ad.txt"));
    }
}
