/*
 * Covers invites and member locking, each test in a fresh circle. An invite is made with
 * genInvite, listed by enumInvites and consumed by processInvite with its InviteId and AuthCode,
 * which yields a request-auth verification id that getRAVStatus reads back; revokeInvite withdraws
 * an invite instead. Locking hands back unlock codes encrypted for the test client, which the test
 * decrypts and feeds to UnlockUser while whoAmI reports the Locked flag.
 */
using PAClientShared;
using Xunit;

namespace RentaZo.Tests;

/// <summary>Invites, request-auth verification and locking a member.</summary>
[Collection("service")]
public class InviteTests
{
    private readonly ServiceFixture service;

    public InviteTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Fact]
    public async Task AnInviteWithItsAuthCodeIsVerifiedOnce()
    {
        var circleId = await service.NewCircle();
        var invite = (await service.Ok("genInvite", new { CircleId = circleId })).GetProperty("invite");
        var inviteId = invite.GetProperty("InviteId").GetString();
        var authCode = invite.GetProperty("AuthCode").GetString();
        // Expiry is exactly seven days after creation: 7 * 24 * 3600 = 604800 seconds.
        Assert.Equal(7 * 24 * 3600, invite.GetProperty("ExpiresSecsSince2000").GetInt64() - invite.GetProperty("CreatedSecsSince2000").GetInt64());
        Assert.Equal(inviteId, (await service.Ok("enumInvites", new { CircleId = circleId })).GetProperty("Invites")[0].GetProperty("InviteId").GetString());

        // ErrorCode asserts only that the call failed; a wrong code must not consume the invite,
        // since the next call with the right code still succeeds.
        ServiceFixture.ErrorCode(await service.Call("processInvite", new { InviteId = inviteId, AuthCode = "wrong" }));
        var ravId = (await service.Ok("processInvite", new { InviteId = inviteId, AuthCode = authCode })).GetProperty("RequestAuthVerificationId").GetString();
        var rav = await service.Ok("getRAVStatus", new { RequestAuthVerificationId = ravId });

        Assert.Equal(circleId, rav.GetProperty("CircleId").GetString());
        // The verifier recorded is the test client's own device profile id.
        Assert.Equal(PrivAppConfig.DeviceProfileID, rav.GetProperty("Verifier").GetString());
        // A used invite drops out of enumInvites, and a second processInvite with the same code
        // fails.
        Assert.Empty((await service.Ok("enumInvites", new { CircleId = circleId })).GetProperty("Invites").EnumerateArray());
        ServiceFixture.ErrorCode(await service.Call("processInvite", new { InviteId = inviteId, AuthCode = authCode }));
    }

    [Fact]
    public async Task ARevokedInviteIsRefused()
    {
        var circleId = await service.NewCircle();
        var invite = (await service.Ok("genInvite", new { CircleId = circleId })).GetProperty("invite");

        await service.Ok("revokeInvite", new { CircleId = circleId, InviteId = invite.GetProperty("InviteId").GetString() });

        ServiceFixture.ErrorCode(await service.Call("processInvite", new { InviteId = invite.GetProperty("InviteId").GetString(), AuthCode = invite.GetProperty("AuthCode").GetString() }));
        // Revoking cannot be repeated: the second revokeInvite for the same id fails.
        ServiceFixture.ErrorCode(await service.Call("revokeInvite", new { CircleId = circleId, InviteId = invite.GetProperty("InviteId").GetString() }));
    }

    [Fact]
    public async Task TheUnlockCodesOfTheLastLockAndNoOthersUnlock()
    {
        var circleId = await service.NewCircle();
        var encrypted = (await service.Ok("LockUser", new { CircleId = circleId, NumberOfCodes = 3 })).GetProperty("EncryptedUnlockCodes");
        // Each code is decrypted with PrivAppConfig.PrivateKey, giving the plain codes that
        // UnlockUser expects.
        var codes = encrypted.EnumerateArray().Select(c => EncryptionCore.DecryptGenAES(PrivAppConfig.PrivateKey, c.GetString())).ToArray();
        Assert.True((await service.Ok("whoAmI", new { CircleId = circleId })).GetProperty("Locked").GetBoolean());

        // Two right codes and one wrong one are refused and the member stays locked; only the full
        // set of three unlocks.
        ServiceFixture.ErrorCode(await service.Call("UnlockUser", new { CircleId = circleId, UnlockCodes = new[] { codes[0], codes[1], "wrong" } }));
        Assert.True((await service.Ok("whoAmI", new { CircleId = circleId })).GetProperty("Locked").GetBoolean());

        await service.Ok("UnlockUser", new { CircleId = circleId, UnlockCodes = codes });
        Assert.False((await service.Ok("whoAmI", new { CircleId = circleId })).GetProperty("Locked").GetBoolean());
    }
}
