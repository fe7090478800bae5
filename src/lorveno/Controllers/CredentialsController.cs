/*
 * Exposes anonymous POST and GET routes under api/Credentials. Most handlers open a MethodLoggerX
 * logging scope and answer with a fixed result (204, 200 or false) without reading their
 * parameters. GetQRCode is the one that builds data: it formats a login string from a fixed URL,
 * the device profile id, a fixed request key and the current SignalR connection id, then renders
 * it as a QR bitmap returned in base64. A static Credentials property holds one WindowCredentials
 * value shared across all requests and clears it on a timer after each assignment.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Authorization;

using Newtonsoft.Json;

using PAClientShared;

namespace lorveno.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class CredentialsController : ControllerBase
    {
        /// <summary>
        /// Shared by all instances; the getter below creates the class logger on first use and
        /// reuses it afterwards.
        /// </summary>
        static PAClientShared.IPALog m_log = null;
        static PAClientShared.IPALog log
        {
            get
            {
                if (m_log == null)
                {
                    m_log = PAClientShared.Logging.GetClassLogger();
                }
                return m_log;
            }
        }

        /// <summary>
        /// Milliseconds, as passed to Task.Delay: a value stored in Credentials is nulled about
        /// five seconds after it is set.
        /// </summary>
        static int autoClearDelay = 5000;
        static WindowCredentials windowCredentials;

        public static WindowCredentials Credentials
        {
            get { return windowCredentials; }
            // Each assignment starts its own timer, assigning null included. If a value is set at
            // 0 s and another at 3 s, the first timer still nulls the field at 5 s, two seconds
            // after the second set.
            set
            {
                windowCredentials = value;
                Task.Delay(autoClearDelay).ContinueWith(_ =>
                {
                    windowCredentials = null;
                });
            }
        }

        [HttpPost]
        [Route("GetCredentials")]
        [AllowAnonymous]
        public IActionResult GetCredentials()
        {
            // Reads the shared credential, but the response is 204 whether or not one is stored.
            WindowCredentials wc = CredentialsController.Credentials;
            return NoContent();
        }

        bool IsLoginProcess()
        {
            return false;
        }

        bool IsCircleTray()
        {
            return false;
        }

        bool IsAllowedProgram(string allowedCaller)
        {
            // The using block disposes the object returned by MethodLoggerX.Log when the block
            // exits, so the scope wraps the whole call including its return; the other handlers
            // follow the same pattern.
            using (MethodLoggerX.Log(99999, EH.MethodName("IsAllowedProgram")))
            {
                return false;
            }
        }

        
        [HttpPost]
        [Route("GetCredentialsForCode")]
        [AllowAnonymous]
        public IActionResult GetCredentialsForCode(string unlockCode, string username)
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("GetCredentialsForCode")))
            {
                return NoContent();
            }
        }

        [HttpPost]
        [Route("ProcessLogin")]
        [AllowAnonymous]
        public IActionResult ProcessLogin(string domainName, string userName)
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("ProcessLogin")))
            {
                return Ok();
            }
        }

        [HttpPost]
        [Route("GetQRCode")]
        [AllowAnonymous]
        public IActionResult GetQRCode()
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("GetQRCode")))
            {
                // The connection id is embedded in the QR text, so without it the method answers
                // 204 and draws nothing.
                if (Program.SignalRConnectionID.IsNullEmpty())
                {
                    log.Info("We don't have SignalRConnection yet!");
                    return NoContent();
                }

                var codeGenerator = new QRCoder.QRCodeGenerator();
                // Result is the login URL, then "deviceid" and the profile id, then the request
                // key and the connection id, each after a pipe; for profile D and connection C the
                // string ends in deviceidD|key|C.
                var qrcodeString =
                    string.Format("{0}deviceid{1}|{2}|{3}",
                    "https://access.login.example/login/",
                    PrivAppConfig.DeviceProfileID.ToString(),
                    "YOUR_APP_REQUEST_KEY",
                    Program.SignalRConnectionID);
                    
                log.Info(qrcodeString);

                byte[] fileContent = null;
                try
                {
                    var qrcode =
                        codeGenerator.CreateQrCode(
                            qrcodeString,
                            QRCoder.QRCodeGenerator.ECCLevel.Q);
                    var b = new QRCoder.BitmapByteQRCode(qrcode);
                    // The argument is the pixel size of each QR module, so the bitmap is three
                    // times the module count on each side.
                    fileContent = b.GetGraphic(3);
                }
                catch (Exception exc)
                {
                    log.Error(exc.Message);
                }

                // The bitmap bytes travel as a base64 string in the 200 body; the logged length is
                // that string's length, not the byte count.
                string base64qrCode = Convert.ToBase64String(fileContent);
                log.Info("QRCode base64 length:" + base64qrCode.Length.ToString());
                return Ok(base64qrCode);
            }
        }

        [HttpPost]
        [Route("StoreCredentials")]
        [AllowAnonymous]
        public IActionResult StoreCredentials([FromBody] StoreCredentials sc)
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("StoreCredentials")))
            {
                return Ok();
            }
        }

        [AllowAnonymous]
        [HttpGet("UpdatePIN")]
        public IActionResult UpdatePIN(string credKey, string currentPIN, string newPIN)
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("UpdatePIN")))
            {
                return NoContent();
            }
        }

        [AllowAnonymous]
        [HttpGet("UpdateConfiguration")]
        public IActionResult UpdateConfiguration(string credKey, int iPolicy, long trialStart, bool roaming)
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("UpdateConfiguration")))
            {
                return NoContent();
            }
        }


        #region HasValidCircleAccessLicense
        [AllowAnonymous]
        [HttpGet("HasValidCircleAccessLicense")]
        [HttpPost("HasValidCircleAccessLicense")]
        public IActionResult HasValidCircleAccessLicense()
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("HasValidCircleAccessLicense")))
            {
                // Answers false for both GET and POST, whatever the license state.
                return Ok(false);
            }
        }
        #endregion

        #region CircleAccessLicense
        [AllowAnonymous]
        [HttpGet("CircleAccessLicense")]
        [HttpPost("CircleAccessLicense")]
        public IActionResult CircleAccessLicense()
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("CircleAccessLicense")))
            {
                return Ok(false);
            }
        }
        #endregion


        #region GetCircleAccessLicenseProfile
        [AllowAnonymous]
        [HttpGet("GetLicenseInfo")]
        [HttpPost("GetLicenseInfo")]
        public LicenseDetails GetCircleAccessLicenseProfile()
        {
            using (MethodLoggerX.Log(99999, EH.MethodName("GetCircleAccessLicenseProfile")))
            {
                // Only Loaded is set, so Message and Profile stay null and DaysLeft stays 0 in the
                // response.
                LicenseDetails ld = new LicenseDetails();
                ld.Loaded = false;
                return ld;
            }
        }
        #endregion

        static Dictionary<string, DateTime> _lastPinPost = new Dictionary<string, DateTime>();

        static bool _bProcessingPasswordChange = false;

    }
}
