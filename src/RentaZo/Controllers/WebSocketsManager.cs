/*
 * Keeps a process-wide registry of authenticated WebSocket connections and pushes JSON events to
 * them. Each OpenWebSocket adds itself to OpenedWebSockets when constructed and removes itself
 * when its receive loop ends. That loop records the latest text message, which is what
 * SendOnWebSocketAndReturn waits for as a reply. The broadcast methods send one serialized object
 * with a Type field to every registered socket, logging and skipping any socket that fails.
 * SendLoginWithCircle instead picks the first socket whose client process name and owner match,
 * and waits for its answer.
 */
using MessagesPCL;
using Newtonsoft.Json;
using PAClientShared;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net.WebSockets;
using System.Text;

namespace RentaZo.Controllers;

#region WebsocketsManager

public class WebSocketsManager
{
    private static IPALog? m_log = null;
    private static IPALog log => m_log ??= Logging.GetClassLogger("");

    /// <summary>
    /// Keyed by each OpenWebSocket's RandomGuid and shared across request threads, so it is only
    /// touched through the dictionary's own thread-safe operations.
    /// </summary>
    public static ConcurrentDictionary<Guid, OpenWebSocket> OpenedWebSockets = new();

    /// <summary>
    /// Sends {Type:"NewMessage", CircleId, MessageType}, with the enum name as text. The method is
    /// async void, so callers cannot await it or observe its errors.
    /// </summary>
    public static async void SendMessageToConnectedClients(string circleId, MessageTypes messageType)
    {
        //Check if there are OpenedWebSockets
        if (OpenedWebSockets == null || !OpenedWebSockets.Any())
            return;

        var anonObject = new { Type = "NewMessage", CircleId = circleId, MessageType = messageType.ToString() };
        var json = JsonConvert.SerializeObject(anonObject);
        var jsonBytes = Encoding.UTF8.GetBytes(json);

        // Each send is awaited before the next one starts, so one slow client delays all later
        // ones.
        foreach (var openWebsocket in OpenedWebSockets)
        {
            var webSocket = openWebsocket.Value.WebSocket;
            try
            {
                await webSocket.SendAsync(new ArraySegment<byte>(jsonBytes), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }
    }

    public static async void SendStartUpEventToConnectedClients(StartupEventArgs args)
    {
        //Check if there are OpenedWebSockets
        if (OpenedWebSockets == null || !OpenedWebSockets.Any())
            return;

        // Args is serialized whole under the Args key, so every public property of
        // StartupEventArgs reaches the clients.
        var anonObject = new { Type = "StartUp", Args = args };
        var json = JsonConvert.SerializeObject(anonObject);
        var jsonBytes = Encoding.UTF8.GetBytes(json);

        foreach (var openWebsocket in OpenedWebSockets)
        {
            var webSocket = openWebsocket.Value.WebSocket;
            try
            {
                await webSocket.SendAsync(new ArraySegment<byte>(jsonBytes), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }
    }

    public static async void SendNewCircleEventToConnectedClients(NewPrivAppFoundEventArgs args)
    {
        //Check if there are OpenedWebSockets
        if (OpenedWebSockets == null || !OpenedWebSockets.Any())
            return;

        // Host.GetSettings runs before any send, so if it throws, no client gets the event.
        var anonObject = new { Type = "CircleFound", AppId = args.AppID, DisplayName = args.Host.GetSettings().DisplayName };
        var json = JsonConvert.SerializeObject(anonObject);
        var jsonBytes = Encoding.UTF8.GetBytes(json);

        //Multiple users can have multiple connections
        foreach (var openWebsocket in OpenedWebSockets)
        {
            var webSocket = openWebsocket.Value.WebSocket;
            try
            {
                await webSocket.SendAsync(new ArraySegment<byte>(jsonBytes), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }
    }

    public static async Task<string> SendLoginWithCircle(string url, string processName, string processOwner)
    {
        using var _ = MethodLoggerX.Log(99999, EH.MethodName());

        if (OpenedWebSockets == null || !OpenedWebSockets.Any())
            return "";

        var anonObject = new { Type = "Auth", Url = url };
        var json = JsonConvert.SerializeObject(anonObject);
        var jsonBytes = Encoding.UTF8.GetBytes(json);

        foreach (var openWebsocket in OpenedWebSockets)
        {
            var process = openWebsocket.Value.Process;
            // Sockets whose caller lookup found no process or owner cannot be matched and are
            // skipped.
            if (process == null || openWebsocket.Value.User == null)
                continue;

            log.Info("Checking " + process.MainModule.ModuleName);

            if (process.MainModule.ModuleName.ToLower() == processName.ToLower() && openWebsocket.Value.User.ToLower() == processOwner.ToLower())
            {
                try
                {
                    var reply = await openWebsocket.Value.SendOnWebSocketAndReturn(json);
                    // The first matching socket whose send doesn't throw decides the result, even
                    // when that result is an empty string after a timeout, and later matches are
                    // not tried.
                    return reply;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                }
            }
        }

        // Reached when no socket is registered, none matches, or every matching attempt threw.
        return "";
    }
}

#endregion WebsocketsManager

#region OBJECTS

public class OpenWebSocket
{
    private static IPALog? m_log = null;
    private static IPALog log => m_log ??= Logging.GetClassLogger("");

    /// <summary>
    /// Longest time SendOnWebSocketAndReturn waits for a reply.
    /// </summary>
    private static readonly TimeSpan ReplyTimeout = TimeSpan.FromMinutes(2);

    /// <summary>
    /// Written by the receive loop and read by SendOnWebSocketAndReturn on another task, and
    /// together with _lastMessageReceived it is the only link between a send and its reply.
    /// </summary>
    private DateTime _lastMessageReceivedTime;
    private string? _lastMessageReceived;

    public Guid RandomGuid { get; set; }

    public WebSocket WebSocket { get; set; }

    public HttpContext HttpContext { get; set; }

    public Process Process { get; set; }

    public string User { get; set; }

    /// <summary>
    /// Because registration happens in the constructor, an instance is visible to broadcasts before
    /// StartListeningCloseEvent runs. It is removed only in that method's finally block.
    /// </summary>
    public OpenWebSocket()
    {
        RandomGuid = Guid.NewGuid();
        WebSocketsManager.OpenedWebSockets.TryAdd(RandomGuid, this);
    }

    public async Task StartListeningCloseEvent(WebSocketReceiveResult result)
    {
        try
        {
            var buffer = new byte[1024 * 4];
            // Empty frames leave the stored message unchanged, while each non-empty frame
            // overwrites it, so a message split across frames keeps only its last piece.
            while (!result.CloseStatus.HasValue)
            {
                result = await WebSocket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                if (result.Count > 0)
                {
                    _lastMessageReceivedTime = DateTime.UtcNow;
                    _lastMessageReceived = Encoding.UTF8.GetString(buffer, 0, result.Count);
                }
            }

            // Sends the client's own close status and description back to complete the close
            // handshake.
            await WebSocket.CloseAsync(result.CloseStatus.Value, result.CloseStatusDescription, CancellationToken.None);
        }
        catch (Exception ex)
        {
            EH.StdLogException(log, ex);
        }
        finally
        {
            // Runs on a normal close and on any exception, so a dropped socket also leaves the
            // registry.
            WebSocketsManager.OpenedWebSockets.TryRemove(RandomGuid, out _);
        }
    }

    public async Task<string> SendOnWebSocketAndReturn(string json)
    {
        using var _ = MethodLoggerX.Log(99999, EH.MethodName());

        var jsonByteArray = Encoding.UTF8.GetBytes(json);

        // Only messages received after this moment count as the reply, and any client message
        // after it is taken without being matched to the request.
        var sendTime = DateTime.UtcNow;

        try
        {
            await WebSocket.SendAsync(new ArraySegment<byte>(jsonByteArray), WebSocketMessageType.Text, true, CancellationToken.None);
        }
        catch (Exception ex)
        {
            // A failed send is only logged, and the loop below then waits until the timeout or the
            // socket closing.
            log.Error(ex.Message);
        }

        // Polls every 100 ms. Example: sent at t and answered at t+250 ms, the loop ends on the
        // third check and returns that text. With no answer, it ends after two minutes, or when
        // the socket leaves Open, and returns "".
        while (_lastMessageReceivedTime <= sendTime && WebSocket.State == WebSocketState.Open && DateTime.UtcNow - sendTime < ReplyTimeout)
        {
            await Task.Delay(100);
        }
        return _lastMessageReceivedTime > sendTime ? _lastMessageReceived : "";
    }
}

#endregion OBJECTS
