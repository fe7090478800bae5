/*
 * Tests the per-topic key/value store, topic encryption, RSA signing with circle and device keys,
 * device-to-device PKI, secure files and stored service tokens, all as calls through
 * ServiceFixture. Each test creates its own circle and topics and checks both the successful path
 * and the calls that must fail. Signatures are verified locally with the public keys the service
 * hands out, so the tests do not depend on the service judging its own signatures.
 */
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace RentaZo.Tests;

/// <summary>Key/value store, encryption and signing, secure files and service tokens.</summary>
[Collection("service")]
public class CryptoTests
{
    private readonly ServiceFixture service;

    public CryptoTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Fact]
    public async Task ValuesAreKeptPerTopic()
    {
        var circleId = await service.NewCircle();
        var first = await service.NewTopic(circleId);
        var second = await service.NewTopic(circleId);
        // Two keys go to the first topic and one to the second, so any leak between topics would
        // show in enumKeys and getValue.
        await service.Ok("addValue", new { CircleId = circleId, TopicId = first, KeyName = "a", Value = "1" });
        await service.Ok("addValue", new { CircleId = circleId, TopicId = first, KeyName = "b", Value = "2" });
        await service.Ok("addValue", new { CircleId = circleId, TopicId = second, KeyName = "c", Value = "3" });

        Assert.Equal("2", (await service.Ok("getValue", new { CircleId = circleId, TopicId = first, KeyName = "b" })).GetProperty("Value").GetString());
        Assert.Equal(new[] { "c" }, (await service.Ok("enumKeys", new { CircleId = circleId, TopicId = second })).GetProperty("Keys").EnumerateArray().Select(k => k.GetString()));
        // A key stored in the first topic cannot be read through the second.
        ServiceFixture.ErrorCode(await service.Call("getValue", new { CircleId = circleId, TopicId = second, KeyName = "a" }));

        await service.Ok("deleteKey", new { CircleId = circleId, TopicId = first, KeyName = "a" });
        Assert.Equal(new[] { "b" }, (await service.Ok("enumKeys", new { CircleId = circleId, TopicId = first })).GetProperty("Keys").EnumerateArray().Select(k => k.GetString()));
        // Deleting a key that is already gone is an error.
        ServiceFixture.ErrorCode(await service.Call("deleteKey", new { CircleId = circleId, TopicId = first, KeyName = "a" }));

        // a store that cannot be read is not overwritten with an empty one
        var storeFile = Path.Combine(service.DataFolder, "keyvalue." + circleId + "." + second);
        File.WriteAllText(storeFile, "unreadable");
        // The add must fail, and the file must still hold its old contents afterwards.
        ServiceFixture.ErrorCode(await service.Call("addValue", new { CircleId = circleId, TopicId = second, KeyName = "d", Value = "4" }));
        Assert.Equal("unreadable", File.ReadAllText(storeFile));
    }

    [Fact]
    public async Task DataEncryptedForATopicDecryptsOnlyThere()
    {
        var circleId = await service.NewCircle();
        var topicId = await service.NewTopic(circleId);
        var otherTopicId = await service.NewTopic(circleId);
        // The file name is carried inside the encrypted data and comes back from decrypt.
        var encrypted = (await service.Ok("encrypt", new { CircleId = circleId, TopicId = topicId, ToEncrypt = "secret", FileName = "s.txt" })).GetProperty("EncryptedData").GetString();

        var decrypted = await service.Ok("decrypt", new { CircleId = circleId, TopicId = topicId, ToDecrypt = encrypted });

        Assert.Equal(("secret", "s.txt"), (decrypted.GetProperty("DecryptedData").GetString(), decrypted.GetProperty("FileName").GetString()));
        // A topic other than the one used to encrypt cannot decrypt the data, and input that is
        // not encrypted data fails too.
        ServiceFixture.ErrorCode(await service.Call("decrypt", new { CircleId = circleId, TopicId = otherTopicId, ToDecrypt = encrypted }));
        ServiceFixture.ErrorCode(await service.Call("decrypt", new { CircleId = circleId, TopicId = topicId, ToDecrypt = "garbage" }));
    }

    /// <summary>
    /// Expects the key in RSA XML form and a base64 signature over the UTF-8 bytes, using SHA-256
    /// with PKCS#1 v1.5 padding. A signature that does not match gives false.
    /// </summary>
    private static bool Verifies(string publicKey, string data, string signature)
    {
        using var rsa = RSA.Create();
        rsa.FromXmlString(publicKey);
        return rsa.VerifyData(Encoding.UTF8.GetBytes(data), Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    }

    [Fact]
    public async Task CircleAndDeviceSignaturesVerifyWithTheirPublicKeys()
    {
        var circleId = await service.NewCircle();
        var circleKey = (await service.Ok("getCirclePublicKey", new { CircleId = circleId })).GetProperty("PublicKey").GetString();
        var circleSignature = (await service.Ok("signDataWithCircleKey", new { CircleId = circleId, Data = "circle data" })).GetProperty("Signature").GetString();
        var userKey = (await service.Ok("getUserPublicKey", new { })).GetProperty("PublicKey").GetString();
        var userSignature = (await service.Ok("signDataWithUserKey", new { Data = "user data" })).GetProperty("Signature").GetString();

        Assert.True(Verifies(circleKey, "circle data", circleSignature));
        Assert.True(Verifies(userKey, "user data", userSignature));
        // The user key does not verify the circle signature, so the circle and the device sign
        // with different key pairs.
        Assert.False(Verifies(userKey, "circle data", circleSignature));
    }

    [Fact]
    public async Task PkiEncryptsToThisDeviceOnly()
    {
        // The KeyId of the user key is this device's id, which pkiencrypt takes as the recipient.
        var deviceId = (await service.Ok("getUserPublicKey", new { })).GetProperty("KeyId").GetString();
        var encrypted = (await service.Ok("pkiencrypt", new { DeviceId = deviceId, ToEncrypt = "for my eyes" })).GetProperty("EncryptedData").GetString();

        Assert.Equal("for my eyes", (await service.Ok("pkidecrypt", new { EncryptedData = encrypted })).GetProperty("DecryptedData").GetString());
        // Encrypting to a device other than this one fails.
        ServiceFixture.ErrorCode(await service.Call("pkiencrypt", new { DeviceId = "other-device", ToEncrypt = "x" }));
    }

    [Fact]
    public async Task SecureContentsComeBackThroughTheirUrl()
    {
        var circleId = await service.NewCircle();
        var topicId = await service.NewTopic(circleId);
        var url = (await service.Ok("secureContents", new { CircleId = circleId, TopicId = topicId, Contents = "stored secret", Store = true })).GetProperty("SecureFileUrl").GetString();

        // The secure file URL is served only to requests with the app key header and a bearer
        // token.
        Assert.Equal(System.Net.HttpStatusCode.Unauthorized, (await service.Http.GetAsync(url)).StatusCode);
        var get = new HttpRequestMessage(HttpMethod.Get, url);
        get.Headers.Add("x-circle-appkey", ServiceFixture.AppKey);
        get.Headers.Add("Authorization", "Bearer " + service.Token);
        // EnsureSuccessStatusCode throws on any non-2xx status, so a refused fetch fails the test
        // at this point.
        var secureFile = await (await service.Http.SendAsync(get)).EnsureSuccessStatusCode().Content.ReadAsByteArrayAsync();
        // The same secure file is read once from its raw bytes and once by its URL; the two
        // results must agree.
        var fromData = await service.Ok("getSecureFileContents", new { SecureFileData = secureFile });
        var fromUrl = await service.Ok("getSecureFileContents", new { FileUri = url });

        // The stored bytes must not contain the plain text, so the content was protected before it
        // was stored.
        Assert.DoesNotContain("stored secret", Encoding.UTF8.GetString(secureFile));
        Assert.Equal("stored secret", Encoding.UTF8.GetString(fromData.GetProperty("FileData").GetBytesFromBase64()));
        Assert.Equal(fromData.GetProperty("FileData").GetString(), fromUrl.GetProperty("FileData").GetString());
    }

    [Fact]
    public async Task AStoredTokenLogsIntoAConfiguredInstanceOnly()
    {
        var circleId = await service.NewCircle();
        await service.Ok("storeToken", new { CircleId = circleId, ServiceId = 7, TokenName = "main", TokenJson = "{\"t\":1}" });
        // A token alone is not enough: login fails until the instance has been configured.
        ServiceFixture.ErrorCode(await service.Call("logintoService", new { CircleId = circleId, ServiceId = 7, InstanceName = "prod", TokenName = "main" }));

        await service.Ok("configureService", new { CircleId = circleId, ServiceId = 7, InstanceName = "prod", ServiceConfigurationJson = "{}" });

        // Login returns the stored token JSON unchanged, and a token name that was never stored
        // fails.
        Assert.Equal("{\"t\":1}", (await service.Ok("logintoService", new { CircleId = circleId, ServiceId = 7, InstanceName = "prod", TokenName = "main" })).GetProperty("ServiceReturn").GetString());
        ServiceFixture.ErrorCode(await service.Call("logintoService", new { CircleId = circleId, ServiceId = 7, InstanceName = "prod", TokenName = "other" }));
    }
}
