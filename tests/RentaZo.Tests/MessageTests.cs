/*
 * Tests messages, the /events websocket push channel and the loginWithCircle relay. The socket
 * helpers share one rule: the server's static WebSocketsManager.OpenedWebSockets counts live
 * sockets, so a socket is opened only once that count is back to zero and closed by waiting for
 * zero again, which keeps tests in this collection from seeing each other's sockets. A socket
 * authenticates by sending the fixture's token and app key as its first text message, and each
 * ReceiveJson then reads the next push in order.
 */
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using RentaZo.Controllers;
using Xunit;

namespace RentaZo.Tests;

/// <summary>Messages, the /events websocket and loginWithCircle.</summary>
[Collection("service")]
public class MessageTests
{
    private readonly ServiceFixture service;

    public MessageTests(ServiceFixture service)
    {
        this.service = service;
    }

    private static async Task WaitForOpenSockets(int count)
    {
        // Polls at most 100 times, 50 ms apart, so for about 5 seconds, then asserts the count,
        // which reports the count actually seen if it never settled.
        for (var i = 0; i < 100 && WebSocketsManager.OpenedWebSockets.Count != count; i++)
        {
            await Task.Delay(50);
        }
        Assert.Equal(count, WebSocketsManager.OpenedWebSockets.Count);
    }

    private static Task Send(WebSocket socket, string text)
    {
        // The whole text goes as a single frame with end-of-message set.
        return socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
    }

    private static async Task<WebSocketReceiveResult> Receive(WebSocket socket, byte[] buffer)
    {
        // A 10 second timeout cancels the receive, so a push that never comes fails the test
        // instead of hanging it.
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        return await socket.ReceiveAsync(buffer, timeout.Token);
    }

    private static async Task<JsonElement> ReceiveJson(WebSocket socket)
    {
        var buffer = new byte[8192];
        var result = await Receive(socket, buffer);
        // Only the first result.Count bytes are parsed, so each push must fit in one receive of
        // 8192 bytes.
        return JsonDocument.Parse(Encoding.UTF8.GetString(buffer, 0, result.Count)).RootElement;
    }

    private async Task<ClientWebSocket> OpenSocket(string token)
    {
        await WaitForOpenSockets(0);
        var socket = new ClientWebSocket();
        // The address is the fixed loopback port that the fixture's host listens on.
        await socket.ConnectAsync(new Uri("ws://127.0.0.1:31415/events"), CancellationToken.None);
        await Send(socket, JsonSerializer.Serialize(new { token, appKey = ServiceFixture.AppKey }));
        return socket;
    }

    private static async Task Close(WebSocket socket)
    {
        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "done", CancellationToken.None);
        await WaitForOpenSockets(0);
    }

    [Fact]
    public async Task MessagesAreAddedFilteredAndDeleted()
    {
        var circleId = await service.NewCircle();
        var topicId = await service.NewTopic(circleId);
        var chat = (await service.Ok("addMessage", new { CircleId = circleId, TopicId = topicId, MessageType = 1, Message = "hello" })).GetProperty("Message");
        // The second message has type 2 and subtype 7, so the filter on type 2 below returns it
        // alone while the unfiltered list holds both.
        await service.Ok("addMessage", new { CircleId = circleId, TopicId = topicId, MessageType = 2, MessageSubType = 7, Message = "note" });

        var all = (await service.Ok("getMessages", new { CircleId = circleId, TopicId = topicId })).GetProperty("Messages");
        var notes = (await service.Ok("getMessages", new { CircleId = circleId, TopicId = topicId, MsgTypeFilters = new[] { 2 } })).GetProperty("Messages");
        var fetched = (await service.Ok("getMessage", new { CircleId = circleId, MessageId = chat.GetProperty("MessageId").GetString() })).GetProperty("Message");
        Assert.Equal(2, all.GetArrayLength());
        Assert.Equal("note", notes.EnumerateArray().Single().GetProperty("Message").GetString());
        Assert.Equal("hello", fetched.GetProperty("Message").GetString());
        // MessageTimeOffset is the add time in Unix milliseconds, so it must lie within the minute
        // before now.
        Assert.InRange(chat.GetProperty("MessageTimeOffset").GetUInt64(), (ulong)DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeMilliseconds(), (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());

        // deleteMessage answers the removed message; afterwards one message remains and getMessage
        // on the deleted id fails.
        var deleted = (await service.Ok("deleteMessage", new { CircleId = circleId, MessageId = chat.GetProperty("MessageId").GetString() })).GetProperty("Message");
        Assert.Equal("hello", deleted.GetProperty("Message").GetString());
        Assert.Equal(1, (await service.Ok("getMessages", new { CircleId = circleId, TopicId = topicId })).GetProperty("Messages").GetArrayLength());
        ServiceFixture.ErrorCode(await service.Call("getMessage", new { CircleId = circleId, MessageId = chat.GetProperty("MessageId").GetString() }));
    }

    [Fact]
    public async Task AnAuthenticatedSocketGetsCircleFoundAndNewMessagePushes()
    {
        using var socket = await OpenSocket(service.Token);
        // Waiting for one open socket ensures the server has registered it before anything is
        // pushed.
        await WaitForOpenSockets(1);

        var circleId = await service.NewCircle("Pushed");
        var found = await ReceiveJson(socket);
        var topicId = await service.NewTopic(circleId);
        await service.Ok("addMessage", new { CircleId = circleId, TopicId = topicId, MessageType = 3, Message = "hi" });
        var pushed = await ReceiveJson(socket);

        // Creating a circle pushes CircleFound with the circle id as AppId and its name as
        // DisplayName; adding a message pushes NewMessage with the type as the string "3".
        Assert.Equal(("CircleFound", circleId, "Pushed"), (found.GetProperty("Type").GetString(), found.GetProperty("AppId").GetString(), found.GetProperty("DisplayName").GetString()));
        Assert.Equal(("NewMessage", circleId, "3"), (pushed.GetProperty("Type").GetString(), pushed.GetProperty("CircleId").GetString(), pushed.GetProperty("MessageType").GetString()));
        await Close(socket);
    }

    [Fact]
    public async Task ASocketWithABadTokenIsClosed()
    {
        using var socket = await OpenSocket("not-a-token");

        // With a token the server does not know, the next frame is a Close whose description
        // contains Unauthorized.
        var result = await Receive(socket, new byte[1024]);

        Assert.Equal(WebSocketMessageType.Close, result.MessageType);
        Assert.Contains("Unauthorized", result.CloseStatusDescription);
    }

    [Fact]
    public async Task LoginWithCircleRelaysTheReplyOfTheCallersOwnSocket()
    {
        var noProcess = new OpenWebSocket();
        // With no socket open, loginWithCircle fails with CircleTrayNotRunning.
        Assert.Equal((int)lorveno.CircleConstants.ErrorCodes.CircleTrayNotRunning, ServiceFixture.ErrorCode(await service.Call("loginWithCircle", new { Url = "https://login.example/start" })));
        // Removing the entry keyed by noProcess.RandomGuid leaves the zero count that OpenSocket
        // waits for.
        WebSocketsManager.OpenedWebSockets.TryRemove(noProcess.RandomGuid, out _);
        using var socket = await OpenSocket(service.Token);
        await WaitForOpenSockets(1);

        // Not awaited yet: the call stays pending until the socket answers the Auth push it
        // triggers.
        var call = service.Call("loginWithCircle", new { Url = "https://login.example/start" });
        var auth = await ReceiveJson(socket);
        // The socket's plain-text reply becomes the call's RedirUrl.
        await Send(socket, "https://app.example/done");

        Assert.Equal(("Auth", "https://login.example/start"), (auth.GetProperty("Type").GetString(), auth.GetProperty("Url").GetString()));
        Assert.Equal("https://app.example/done", (await call).GetProperty("RedirUrl").GetString());

        // a socket closed before it replies answers nothing, not its earlier reply
        var unanswered = service.Call("loginWithCircle", new { Url = "https://login.example/again" });
        await ReceiveJson(socket);
        await Close(socket);
        // WaitAsync bounds the wait to 10 seconds, so a call that never answers fails instead of
        // hanging.
        Assert.Equal((int)lorveno.CircleConstants.ErrorCodes.CircleTrayNotRunning, ServiceFixture.ErrorCode(await unanswered.WaitAsync(TimeSpan.FromSeconds(10))));
    }
}
