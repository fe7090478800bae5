/*
 * Accepts WebSocket connections on /events and admits each one only after a first message carrying
 * a token and an app key. That JSON must arrive within five seconds. On a timeout, a bad message
 * or a failed validation, the handler returns and the connection ends. On success it looks up the
 * local process and owner behind the client's remote port, then wraps everything in an
 * OpenWebSocket that registers itself with WebSocketsManager. It awaits that object's listen loop,
 * so the HTTP request stays open until the client closes.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using PAClientShared;
using System.Net.WebSockets;
using System.Security.Authentication;
using System.Text;

namespace RentaZo.Controllers;

public class WebSocketController : ControllerBase
{
    private static IPALog? m_log = null;
    private static IPALog log => m_log ??= Logging.GetClassLogger("");

    [HttpGet("/events")]
    public async Task Get()
    {
        // Plain HTTP requests get a 400 with no body.
        if (HttpContext.WebSockets.IsWebSocketRequest)
        {
            // Disposal after Echo returns ends the socket, including the paths where Echo returns
            // without a close handshake.
            using (WebSocket webSocket = await HttpContext.WebSockets.AcceptWebSocketAsync())
            {
                await Echo(HttpContext, webSocket);
            }
        }
        else
        {
            HttpContext.Response.StatusCode = 400;
        }
    }

    private async Task Echo(HttpContext httpContext, WebSocket webSocket)
    {
        // The timer below cancels this source, which aborts only the first ReceiveAsync, because
        // later receives in OpenWebSocket use no token.
        var cancellationTokenSource = new CancellationTokenSource();
        bool receivedMessage = false;

        // Start a task to check for the first message within 5 seconds
        Task.Delay(5000).ContinueWith(t =>
        {
            // receivedMessage is set only after the first receive completes, so once a message has
            // arrived the timer no longer cancels anything.
            if (!receivedMessage && !cancellationTokenSource.IsCancellationRequested)
            {
                // If not receivedMessage by 5 seconds, cancel the task
                cancellationTokenSource.Cancel();
            }
        });

        // The auth message must fit in one 4096-byte receive, and a longer or fragmented one is
        // parsed only in part.
        byte[] buffer = new byte[4096];
        WebSocketReceiveResult result;
        try
        {
            result = await webSocket.ReceiveAsync(new ArraySegment<byte>(buffer), cancellationTokenSource.Token);

            // Mark that we  received the first message
            receivedMessage = true;

            var receivedJson = Encoding.UTF8.GetString(buffer, 0, result.Count);
            dynamic authMessage = JObject.Parse(receivedJson);
            // Missing properties come back as null through the dynamic JObject and are caught by
            // the empty check below.
            string token = authMessage.token;
            string appKey = authMessage.appKey;

            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(appKey))
            {
                log.Error("Null token or appkey");
                await CloseWebSocket(webSocket, "token and appKey are required");
                return;
            }

            try
            {
                if (!lorveno.Services.CustomAuthenticationManager.ValidateToken(appKey, token, "Echo"))
                {
                    log.Error("Invalid token");
                    await CloseWebSocket(webSocket, "Unauthorized.  Failed to Validate");
                    return;
                }
            }
            catch (AuthenticationException e)
            {
                log.Error("AuthenticationException:" + e.Message);
                await CloseWebSocket(webSocket, e.Message);
                return;
            }
        }
        catch (OperationCanceledException)
        {
            //Not receiving the firstmessage within the 5 seconds
            return;
        }
        catch (Newtonsoft.Json.JsonReaderException)
        {
            //Invalid json
            log.Error("invalid json");
            await CloseWebSocket(webSocket, "Auth message must be a string as JSON format.");
            return;
        }

        // Maps the TCP remote port to the local process using it and that process's owner, and
        // SendLoginWithCircle later uses these to pick the socket for a named process and user.
        var caller = lorveno.Utility.InterOp.GetProcessInfoForRemotePort((uint)httpContext.Connection.RemotePort);
        var ws = new OpenWebSocket()
        {
            WebSocket = webSocket,
            HttpContext = httpContext,
            Process = caller.ProcessInfo,
            User = caller.Owner
        };

        // The auth receive result is passed in so the loop also sees a close already signalled in
        // that first frame.
        await ws.StartListeningCloseEvent(result);
    }

    private async Task CloseWebSocket(WebSocket webSocket, string closingMessage = "Normal closure")
    {
        // Always sends NormalClosure, so the reason text is the only sign of why the server
        // closed.
        await webSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, closingMessage, CancellationToken.None);
    }
}
