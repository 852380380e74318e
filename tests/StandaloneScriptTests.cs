/*
 * Tests standalone game scripts against the test engine: the console logger and its analytics
 * reporting, the rotation and random-torque components driven by frames, the atlas singleton,
 * store receipt conversion, reward JSON reading, and the crypto handler's encryption and signing.
 * xUnit creates a new class instance for each test, and the constructor clears the scene each
 * time. As a result, objects made by one test get no frames in the next.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Assets.Script.Crypto;
using Assets.Script.Utility;
using GameAnalyticsSDK;
using Newtonsoft.Json;
using Rivality.Shared.Crypto;
using Rivality.Shared.Models.Shared;
using UnityEngine;
using UnityEngine.Purchasing.Security;
using Xunit;

public class StandaloneScriptTests
{
    public StandaloneScriptTests()
    {
        Scene.Clear();
    }

    [Fact]
    public void DebuggerPrintsTaggedLinesAndReportsErrors()
    {
        // The analytics event list is static and collects across tests, so it is emptied before
        // logging.
        GameAnalytics.Events.Clear();
        var output = Scene.Console(() =>
        {
            Debugger.Info("hello", Debugger.LogCategory.UI);
            Debugger.Info("quiet", Debugger.LogCategory.Server);
            Debugger.Warning("slow", Debugger.LogCategory.Server);
            Debugger.Error("broken", Debugger.LogCategory.Store);
            Debugger.Critical("fatal");
            Debugger.LogResult("Login", "done", Debugger.DebugLevel.Info);
            Debugger.Info(new string('x', 1000));
        });
        var lines = output.Split(Environment.NewLine);
        // A category adds a *Category* tag, and UI lines also get a #UI# prefix. Warnings and
        // errors are written as Level: Category: message. Critical with no category is written as
        // Error: fatal.
        Assert.Contains("#UI# *UI* hello", lines);
        Assert.Contains("*Server* quiet", lines);
        Assert.Contains("Warning: Server: slow", lines);
        Assert.Contains("Error: Store: broken", lines);
        Assert.Contains("Error: fatal", lines);
        // LogResult writes its message in blue, plus a banner line with the name and a green
        // SUCCESS for the Info level.
        Assert.Contains("<color=blue>done</color>", lines);
        Assert.Contains("# ==================== Login <color=green>SUCCESS</color> ====================", output);
        // Long messages are cut to 900 characters: the 1000-character line appears as exactly 900
        // x's followed by a newline.
        Assert.Contains(new string('x', 900) + Environment.NewLine, output);
        Assert.DoesNotContain(new string('x', 901), output);
        // Errors and criticals are also sent to analytics as Error:level:message.
        Assert.Contains("Error:Error:broken", GameAnalytics.Events);
        Assert.Contains("Error:Critical:fatal", GameAnalytics.Events);
    }

    [Fact]
    public void DebuggerIsSilentWhenLoggingIsOff()
    {
        // The Init component sits on an inactive object and is assigned to the static
        // Init.Instance by hand. The logger consults that instance's LoggingEnabled flag.
        var settings = new GameObject("Settings");
        settings.SetActive(false);
        Init.Instance = settings.AddComponent<Init>();
        Init.Instance.LoggingEnabled = false;
        try
        {
            GameAnalytics.Events.Clear();
            var output = Scene.Console(() =>
            {
                Debugger.Info("hello");
                Debugger.Error("broken");
            });
            Assert.DoesNotContain("hello", output);
            Assert.DoesNotContain("Error: broken", output);
            // With logging off the console stays silent, but the error still reaches analytics.
            Assert.Contains("Error:Error:broken", GameAnalytics.Events);
        }
        finally
        {
            // Clearing the static instance in finally keeps later tests from seeing the disabled
            // logging, even when an assertion fails.
            Init.Instance = null;
        }
    }

    [Fact]
    public void ConstantRotationTurnsByAxisSpeedAndDeltaTime()
    {
        var spinner = new GameObject("Spinner").AddComponent<ConstantRotation>();
        spinner.Axis = new Vector3(0, 1, 0);
        spinner.Speed = 90;
        // Two frames of 0.5 s at 90 degrees per second around Y turn the object 90 degrees.
        Scene.Frames(2, 0.5f);
        Assert.Equal(90f, spinner.transform.localEulerAngles.y);
    }

    [Fact]
    public void RandomTorqueRepeatsUntilTheParentIsInactive()
    {
        var parent = new GameObject("Parent");
        var child = new GameObject("Rock");
        // The rock starts inactive so the force range and repeat rate can be set before enabling
        // it starts the repeating torque.
        child.SetActive(false);
        child.transform.SetParent(parent.transform);
        var body = child.AddComponent<Rigidbody>();
        var torque = child.AddComponent<AddRandomTorque>();
        torque.ForceXMin = 1;
        torque.ForceXMax = 2;
        torque.RepeatRate = 1;
        child.SetActive(true);

        Scene.Frames(1, 0.5f);
        // After 0.5 s one push of 1 to 2 has been added to the X angular velocity. Another second
        // adds a second push, giving 2 to 4.
        Assert.InRange(body.angularVelocity.x, 1f, 2f);
        Scene.Frames(1, 1f);
        Assert.InRange(body.angularVelocity.x, 2f, 4f);

        // Deactivating the parent makes the rock inactive in the hierarchy. One more push still
        // lands, giving 3 to 6, and after that the repeat stops and the velocity stays fixed.
        parent.SetActive(false);
        Scene.Frames(1, 1f);
        var last = body.angularVelocity.x;
        Assert.InRange(last, 3f, 6f);
        Scene.Frames(3, 1f);
        Assert.Equal(last, body.angularVelocity.x);
        Assert.False(torque.IsInvoking("ApplyTorque"));
    }

    [Fact]
    public void RandomTorqueStartsOnceEachTimeTheRockIsEnabled()
    {
        // Time is reset so the repeat schedule counts from zero.
        Time.time = 0;
        var parent = new GameObject("Parent");
        var rock = new GameObject("Rock");
        rock.SetActive(false);
        rock.transform.SetParent(parent.transform);
        var body = rock.AddComponent<Rigidbody>();
        var torque = rock.AddComponent<AddRandomTorque>();
        torque.ForceXMin = torque.ForceXMax = 1;
        torque.RepeatRate = 1;
        rock.SetActive(true);

        Scene.Frames(1, 0.5f);
        // Calling SetActive(true) again on an already active rock must not start a second repeat.
        // Over 3.5 s, one push at the start plus one per second gives exactly 4.
        rock.AddComponent<BoxCollider>();
        rock.SetActive(true);
        Scene.Frames(6, 0.5f);
        Assert.Equal(4f, body.angularVelocity.x);

        // Disabling and re-enabling starts a fresh repeat with an immediate push, so 0.25 s later
        // the velocity is 5.
        rock.SetActive(false);
        rock.SetActive(true);
        Scene.Frames(1, 0.25f);
        Assert.Equal(5f, body.angularVelocity.x);
    }

    [Fact]
    public void AtlasDictionaryKeepsTheFirstInstance()
    {
        // The first AtlasDictionary becomes the instance. A second one only logs "Instance already
        // declared" and leaves the first instance and its atlas entries in place.
        var first = new GameObject("Atlases").AddComponent<AtlasDictionary>();
        var atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        first.SpriteAtlas["ui"] = atlas;
        var output = Scene.Console(() => new GameObject("Atlases2").AddComponent<AtlasDictionary>());
        Assert.Same(first, AtlasDictionary.Instance);
        Assert.Same(atlas, AtlasDictionary.Instance.SpriteAtlas["ui"]);
        Assert.Contains("Instance already declared", output);
    }

    [Fact]
    public void ReceiptsBecomeSharedReceipts()
    {
        // Every receipt field is copied into the shared type, and the fields are compared together
        // as one tuple.
        var date = new DateTime(2026, 1, 2);
        var google = (SharedGooglePlayReceipt) new GooglePlayReceipt
        {
            productID = "gold", purchaseDate = date, transactionID = "t1", packageName = "p",
            purchaseState = GooglePurchaseState.Cancelled, purchaseToken = "tok"
        }.ConvertToShared();
        Assert.Equal(("gold", date, "t1", "p", GooglePurchaseState.Cancelled, "tok"),
            (google.ProductId, google.PurchaseDate, google.TransactionId, google.PackageName, google.PurchaseState, google.PurchaseToken));

        var apple = (SharedAppleReceipt) new AppleInAppPurchaseReceipt
        {
            productID = "gem", purchaseDate = date, transactionID = "t2", cancellationDate = date.AddDays(1),
            originalPurchaseDate = date.AddDays(2), originalTransactionIdentifier = "o", quantity = 3,
            subscriptionExpirationDate = date.AddDays(3)
        }.ConvertToShared();
        Assert.Equal(("gem", date, "t2", date.AddDays(1), date.AddDays(2), "o", 3, date.AddDays(3)),
            (apple.ProductId, apple.PurchaseDate, apple.TransactionId, apple.CancellationDate, apple.OriginalPurchaseDate,
                apple.OriginalTransactionIdentifier, apple.Quantity, apple.SubscriptionExpirationDate));

        // A null receipt and a receipt that is neither Google Play nor Apple both convert to null.
        Assert.Null(((IPurchaseReceipt) null).ConvertToShared());
        Assert.Null(new OtherStoreReceipt().ConvertToShared());
    }

    /// <summary>
    /// A receipt type the converter does not handle, used to check the null result.
    /// </summary>
    private class OtherStoreReceipt : IPurchaseReceipt
    {
        public string productID { get { return "x"; } }
        public DateTime purchaseDate { get { return DateTime.Now; } }
        public string transactionID { get { return "y"; } }
    }

    [Fact]
    public void RewardJsonReadsIntoTheConcreteRewards()
    {
        // The Type field picks the concrete reward. 0 reads a civilian reward with its Count, and
        // 1 reads a currency reward with its Resource and Span. A Type such as 7 throws
        // NotImplementedException.
        var json = "[{\"Type\":0,\"Count\":2},{\"Type\":1,\"Resource\":{\"Currency\":3,\"Amount\":50},\"Span\":{\"From\":40,\"To\":60}}]";
        var rewards = JsonConvert.DeserializeObject<List<ISharedReward>>(json, new SharedRewardJsonConverter());
        Assert.Equal(2, ((SharedCivilianReward) rewards[0]).Count);
        var currency = (SharedCurrencyReward) rewards[1];
        Assert.Equal(50, currency.Resource.Amount);
        Assert.Equal(60, currency.Span.To);
        Assert.Throws<NotImplementedException>(() =>
            JsonConvert.DeserializeObject<List<ISharedReward>>("[{\"Type\":7}]", new SharedRewardJsonConverter()));
    }

    [Fact]
    public void CryptoHandlerRoundTripsAndSigns()
    {
        // The ciphertext differs from the plaintext and decrypts back to it.
        var secret = CryptoHandler.Instance.EncryptMessage("attack at dawn");
        Assert.NotEqual("attack at dawn", secret);
        Assert.Equal("attack at dawn", CryptoHandler.Instance.DecryptMessage(secret));

        var signature = CryptoHandler.Instance.SignMessage("attack at dawn");
        // The signature checks out with the client public key, using SHA-256 with PKCS#1 v1.5
        // padding over the UTF-16 bytes of the message. The same signature fails for a changed
        // message.
        using (var rsa = RSA.Create(RsaHelper.ClientRsa.rsaPublicParameters))
        {
            var encoding = new UnicodeEncoding();
            Assert.True(rsa.VerifyData(encoding.GetBytes("attack at dawn"), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            Assert.False(rsa.VerifyData(encoding.GetBytes("attack at dusk"), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }
    }
}
