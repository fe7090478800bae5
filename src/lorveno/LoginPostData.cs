/*
 * Holds login-related data shapes and two small service implementations. WindowCredentials carries
 * account fields, with trimming and domain-qualified name matching, and StoreCredentials adds a
 * Key. LoginPostData carries posted login fields plus device fields that GatherStandardData fills
 * with fixed text. CoreAppSpecific reports the application folder name. ProtectData encrypts and
 * decrypts byte arrays with AES, using a key and IV derived from a fixed string in the code, so
 * both directions must keep the same derivation.
 */
using PAClientShared;
using MessagesPCL;
using System.IO;
using System;
using System.Linq;
using System.Security.Cryptography;

namespace lorveno;

public class WindowCredentials
{
    public string? Domain { get; set; }
    public string? UserName { get; set; }
    public string? Password { get; set; }
    public string? HoldPassword { get; set; }

    public string? LastPassword { get; set; }
    public DateTime LastPasswordChange { get; set; }
    public int PasswordChangePolicy { get; set; }
    public string? TenantId { get; set; }
    public string? ClientId { get; set; }
    public string? UnlockCode { get; set; }
    public string? SupportScan { get; set; }
    public long TrialStart { get; set; }

    public string? TenantAppKey { get; set; }

    public string UserId { get; set; }

    public bool Roaming { get; set; } = false;

    /// <summary>
    /// Trims only these six fields and leaves the others, such as LastPassword and UnlockCode, as
    /// set, while null fields stay null.
    /// </summary>
    public void Cleanup()
    {
        if (Domain != null) Domain = Domain.Trim();
        if (UserName != null) UserName = UserName.Trim();
        if (Password != null) Password = Password.Trim();
        if (HoldPassword != null) HoldPassword = HoldPassword.Trim();
        if (TenantId != null) TenantId = TenantId.Trim();
        if (ClientId != null) ClientId = ClientId.Trim();
    }

    /// <summary>
    /// fullUserName must not be null. Example: "CORP/User " becomes "CORP\User" and matches Domain
    /// "corp" with UserName "user". A null Domain builds "\User", so only a name starting with a
    /// backslash can match.
    /// </summary>
    public bool MatchesUserName(string fullUserName)
    {
        fullUserName = fullUserName.Replace('/', '\\').Trim();
        string wiUserName = string.Format(Domain + "\\" + UserName);
        return string.Compare(fullUserName, wiUserName, StringComparison.InvariantCultureIgnoreCase) == 0;
    }
}

public class StoreCredentials : WindowCredentials
{
    public string? Key { get; set; }
}

public class LoginPostData
{
    private static IPALog? m_log = null;
    private static IPALog log => m_log ??= Logging.GetClassLogger("");

    public string? customerAppKey { get; set; }
    public string? userID { get; set; }
    public string? loginType { get; set; }

    public string? AssetTag { get; set; }
    public string? Manufacturer { get; set; }
    public string? SerialNumber { get; set; }
    public string? Version { get; set; }


    /// <summary>
    /// Assigns fixed text to all four device fields, and nothing is read from the machine.
    /// </summary>
    public void GatherStandardData()
    {
        AssetTag = "Not found";
        Manufacturer = "Not found";
        SerialNumber = "Not found";
        Version = "Not found";
    }
}


public class CoreAppSpecific : IApplicationSpecific
{
    /// <summary>
    /// This field is public, static and mutable, so changing it changes what every instance's
    /// GetAppFolder returns.
    /// </summary>
    public static string AppFolder = "RentaZo";

    public CoreAppSpecific()
    {
    }

    public string GetAppFolder()
    {
        return AppFolder;
    }


}


public class ProtectData : IProtectData
{
/// <summary>
/// The output is ciphertext only, with no IV stored alongside it, because Unprotect derives the
/// same IV.
/// </summary>
public byte[] Protect(byte[] toProtect)
{
string str = "11111111-2222-3333-4444-555555555555";
byte[] gb = System.Guid.Parse(str).ToByteArray();
byte[] salt = new byte[8];


// The salt is GUID bytes 15 down to 8, in that order.
for (int i = 0; i < 8; i++)
salt[i] = gb[15 - i];

// PBKDF2 runs over the same string, with the iteration count taken as the product of GUID bytes 5
// and 11.
var pdb = new Rfc2898DeriveBytes(str, salt, gb[5] * gb[11]);

using (RijndaelManaged algorithm = new RijndaelManaged())
{
// Taking 16 bytes gives a 128-bit key, and Rijndael's defaults of a 128-bit block, CBC mode and
// PKCS7 padding apply.
algorithm.Key = pdb.GetBytes(16);
// The IV is all 16 GUID bytes reversed and is the same on every call, so equal inputs always
// encrypt to equal outputs.
algorithm.IV = gb.Reverse().ToArray();

using (MemoryStream memoryStream = new MemoryStream())
{
using (var cryptoStream = new CryptoStream(memoryStream, algorithm.CreateEncryptor(), CryptoStreamMode.Write))
{
cryptoStream.Write(toProtect, 0, toProtect.Length);
// FlushFinalBlock writes the padded last block before the buffer is read, and without it that
// block would be missing. MemoryStream.ToArray still works after the stream is closed.
cryptoStream.FlushFinalBlock();
cryptoStream.Close();

return memoryStream.ToArray();
}
}
}
}

public byte[] Unprotect(byte[] encrypted)
{
// Anything shorter than one 16-byte block is returned unchanged, as data that was never encrypted.
if (encrypted.Length < 16)
return encrypted;

string str = "11111111-2222-3333-4444-555555555555";
byte[] gb = System.Guid.Parse(str).ToByteArray();
byte[] salt = new byte[8];


for (int i = 0; i < 8; i++)
salt[i] = gb[15 - i];
// Closing the CryptoStream finishes decryption and checks the padding, so a wrong key or corrupt
// data throws here and is caught below.
try
{
var pdb = new Rfc2898DeriveBytes(str, salt, gb[5] * gb[11]);

using (RijndaelManaged algorithm = new RijndaelManaged())
{
algorithm.Key = pdb.GetBytes(16);
algorithm.IV = gb.Reverse().ToArray();

using (MemoryStream memoryStream = new MemoryStream())
{
using (var cryptoStream = new CryptoStream(memoryStream, algorithm.CreateDecryptor(), CryptoStreamMode.Write))
{
cryptoStream.Write(encrypted, 0, encrypted.Length);
cryptoStream.Flush();
cryptoStream.Close();

return memoryStream.ToArray();
}
}
}
}
catch (Exception)
{
// Any decryption failure returns the input unchanged, so callers cannot tell decrypted data from
// data passed straight through.
return encrypted;
}
}
}
