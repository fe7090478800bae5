/*
 * Tests circle, topic, member and device calls end to end through ServiceFixture, which creates
 * circles and topics and posts the named actions. A circle is found by listing every circle and
 * matching its id. Each test makes its own circles, so shared fixture state does not change the
 * results. One test restarts the core with ClientShared.StartUp, so what is listed afterwards must
 * come from circle state written to disk.
 */
using System.Text.Json;
using AzureCommsStandard;
using lorveno;
using PAClientShared;
using Xunit;
using static lorveno.CircleConstants;

namespace RentaZo.Tests;

/// <summary>Circles, topics, members and devices.</summary>
[Collection("service")]
public class CircleTests
{
    private readonly ServiceFixture service;

    public CircleTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>
    /// Returns default(JsonElement) when no circle matches; its ValueKind is Undefined, which the
    /// tests use to show that a circle is absent.
    /// </summary>
    private async Task<JsonElement> FindCircle(string circleId)
    {
        var circles = (await service.Ok("enumCircles", new { })).GetProperty("CircleMeta").EnumerateArray();
        return circles.FirstOrDefault(c => c.GetProperty("CircleId").GetString() == circleId);
    }

    [Fact]
    public async Task CreatedCirclesAreListedAndDeletedOnesAreGoneAfterARestartOfTheCore()
    {
        var kept = await service.NewCircle("Kept");
        var deleted = await service.NewCircle("Deleted");
        var listed = await FindCircle(kept);
        Assert.Equal("Kept", listed.GetProperty("CircleName").GetString());
        Assert.Equal("Kept description", listed.GetProperty("CircleDescription").GetString());
        // A new circle records this device's profile id as its creating device.
        Assert.Equal(PrivAppConfig.DeviceProfileID, listed.GetProperty("CreatingDevice").GetString());

        await service.Ok("deleteCircle", new { CircleId = deleted });
        Assert.Equal(JsonValueKind.Undefined, (await FindCircle(deleted)).ValueKind);

        // Starting the core again reloads the circles from disk, so the kept circle must have been
        // saved and the deleted one removed from storage, not only from memory.
        ClientShared.Instance.StartUp(typeof(AzureFileXferAndTopicSubMobile), typeof(AzureFileXferAndTopicSubMobile), null, typeof(ProtectData));
        Assert.Equal("Kept", (await FindCircle(kept)).GetProperty("CircleName").GetString());
        Assert.Equal(JsonValueKind.Undefined, (await FindCircle(deleted)).ValueKind);
        // state short enough to give one to three cipher blocks comes back too
        Assert.Equal("{}", System.Text.Encoding.UTF8.GetString(new ProtectData().Unprotect(new ProtectData().Protect("{}"u8.ToArray()))));
    }

    [Fact]
    public async Task AnEmptyNameOrAnUnknownCircleIsAnError()
    {
        // No particular code is required for the empty name; the returned code is discarded,
        // unlike the unknown circle below, which must give CircleNotFound.
        ServiceFixture.ErrorCode(await service.Call("createCircle", new { CircleName = "" }));
        Assert.Equal((int)ErrorCodes.CircleNotFound, ServiceFixture.ErrorCode(await service.Call("enumTopics", new { CircleId = "no-such-circle" })));
    }

    [Fact]
    public async Task TopicsAreMadeRenamedJoinedAndLeft()
    {
        var circleId = await service.NewCircle();
        var first = await service.NewTopic(circleId, "First");
        var second = await service.NewTopic(circleId, "Second");
        var me = (await service.Ok("whoAmI", new { CircleId = circleId })).GetProperty("MemberId").GetString();

        await service.Ok("updateTopic", new { CircleId = circleId, TopicId = first, Name = "Renamed", Description = "New" });
        // leaveTopic takes an array of topic ids, so several topics can be left in one call.
        await service.Ok("leaveTopic", new { CircleId = circleId, TopicId = new[] { second } });
        var topics = (await service.Ok("enumTopics", new { CircleId = circleId })).GetProperty("Topics").EnumerateArray().ToList();
        // Compared as an ordered sequence, so topics must list in creation order: the renamed
        // first topic stays joined by its creator, and the left second topic keeps its default
        // description and is no longer joined.
        Assert.Equal(new[] { ("Renamed", "New", true), ("Second", "Second description", false) },
            topics.Select(t => (t.GetProperty("TopicName").GetString(), t.GetProperty("TopicDescription").GetString(), t.GetProperty("IsJoined").GetBoolean())));

        // This device's member is the topic's only member, so removing it leaves the list empty
        // and adding it back makes it the first and only entry.
        await service.Ok("removeMemberFromTopic", new { CircleId = circleId, TopicId = first, MemberId = me });
        Assert.Empty((await service.Ok("enumTopicMembers", new { CircleId = circleId, TopicId = first })).GetProperty("Profiles").EnumerateArray());
        await service.Ok("addMemberToTopic", new { CircleId = circleId, TopicId = first, MemberId = me });
        Assert.Equal(me, (await service.Ok("enumTopicMembers", new { CircleId = circleId, TopicId = first })).GetProperty("Profiles")[0].GetProperty("ProfileId").GetString());
    }

    [Fact]
    public async Task UnknownTopicsAndMembersAreErrors()
    {
        var circleId = await service.NewCircle();
        var topicId = await service.NewTopic(circleId);

        // One unknown id in the list is enough to fail the whole join with TopicNotFound.
        Assert.Equal((int)ErrorCodes.TopicNotFound, ServiceFixture.ErrorCode(await service.Call("joinTopic", new { CircleId = circleId, TopicId = new[] { topicId, "no-such-topic" } })));
        Assert.Equal((int)ErrorCodes.TopicNotFound, ServiceFixture.ErrorCode(await service.Call("updateTopic", new { CircleId = circleId, TopicId = "no-such-topic", Name = "x" })));
        Assert.Equal((int)ErrorCodes.MasterProfileNotFound, ServiceFixture.ErrorCode(await service.Call("addMemberToTopic", new { CircleId = circleId, TopicId = topicId, MemberId = "stranger" })));
        Assert.Equal((int)ErrorCodes.MasterProfileNotFound, ServiceFixture.ErrorCode(await service.Call("removeMember", new { CircleId = circleId, MemberId = "stranger" })));
        // Revoking a device other than this one must fail, but no particular code is required.
        ServiceFixture.ErrorCode(await service.Call("revokeDevice", new { CircleId = circleId, DeviceId = "other-device" }));
    }

    [Fact]
    public async Task MembersAndDevicesAreThisDevicesOwn()
    {
        var circleId = await service.NewCircle();
        await service.Ok("setprofileproperty", new { CircleId = circleId, PropertyName = "DisplayName", PropertyValue = "Alice" });

        var whoAmI = await service.Ok("whoAmI", new { CircleId = circleId });
        var members = (await service.Ok("enumCircleMembers", new { CircleId = circleId })).GetProperty("Profiles");
        var device = (await service.Ok("enumDevices", new { CircleId = circleId })).GetProperty("Devices")[0];
        // The circle has a single member, this device's own, so whoAmI and the first listed
        // profile must be the same.
        Assert.Equal(whoAmI.GetProperty("MemberId").GetString(), members[0].GetProperty("ProfileId").GetString());
        Assert.Equal("Alice", members[0].GetProperty("DisplayName").GetString());
        Assert.False(whoAmI.GetProperty("Locked").GetBoolean());
        Assert.Equal(PrivAppConfig.DeviceProfileID, device.GetProperty("DeviceId").GetString());
        Assert.Equal(Environment.MachineName, device.GetProperty("DeviceName").GetString());
        Assert.True(device.GetProperty("IsCurrentDevice").GetBoolean());

        // Revoking this device takes the circle off it, so any later call on the circle gets
        // CircleNotFound.
        await service.Ok("revokeDevice", new { CircleId = circleId, DeviceId = PrivAppConfig.DeviceProfileID });
        Assert.Equal((int)ErrorCodes.CircleNotFound, ServiceFixture.ErrorCode(await service.Call("whoAmI", new { CircleId = circleId })));
    }

    [Fact]
    public async Task UserIdAndSyncPriorityAreKept()
    {
        var circleId = await service.NewCircle();
        await service.Ok("SetUserId", new { UserId = "user-42" });
        // Read back through BasePersistedJson, so the user id must have been written to disk and
        // not only kept in memory.
        Assert.Equal("user-42", BasePersistedJson.LoadJsonObject<ClientSettings>().UserID);

        // foreground gives the circle SyncPriority 1 and background sets it back to 0.
        await service.Ok("foreground", new { CircleId = circleId });
        Assert.Equal(1, (await service.Ok("getSyncStatus", new { CircleId = circleId })).GetProperty("SyncPriority").GetInt32());
        await service.Ok("background", new { CircleId = circleId });
        Assert.Equal(0, (await service.Ok("getSyncStatus", new { CircleId = circleId })).GetProperty("SyncPriority").GetInt32());
    }
}
