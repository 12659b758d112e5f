/*
 * Decides whether an incoming UPnP HTTP request may go on, and handles a password-change request
 * along the way. AuthenticatePublicUser gets the credentials from ParseAuthorizationHeader and
 * checks the caller's address with IPSubnetTasks.IsLocalIpAddress. It then compares the parsed
 * password with the stored setting. The returned AuthenticationResponse tells the caller, through
 * ShouldCallBaseClass, whether to continue normal handling or to send back its code and message.
 * IPSubnetTasks holds one CIDR block as address bytes plus a prefix length and tests addresses
 * against it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using IoTResourceApplication;
using IoTResourceApplication.Authentication;

namespace IoTResourceApplication.Authentication
{
    /// <summary>
    /// Result of an authentication check. ResponseCode and ResponseMessage are only filled when
    /// ShouldCallBaseClass is false, and ShouldCallBaseClass defaults to false.
    /// </summary>
    public class AuthenticationResponse
    {
        private int _ResponseCode;
        private string _ResponseMessage;
        public string ResponseMessage
        {
            get { return _ResponseMessage; }
            set { _ResponseMessage = value; }
        }
        public int ResponseCode
        {
            get { return _ResponseCode; }
            set { _ResponseCode = value; }
        }


        public bool ShouldCallBaseClass
        {
            get { return _ShouldCallBaseClass; }
            set { _ShouldCallBaseClass = value; }
        }
        private bool _ShouldCallBaseClass = false;
    }

public class BasicHTTPAuthentication
    {
        public AuthenticationResponse AuthenticatePublicUser(OpenSource.UPnP.HTTPMessage msg, OpenSource.UPnP.HTTPSession WebSession)
        {
            AuthenticationResponse _AuthenticationResponse = new AuthenticationResponse();
            // A missing header becomes an empty string, which ParseAuthorizationHeader turns into
            // null credentials.
            string authHeader = WebSession.HTTPHeaders.HeadersHashTable["AUTHORIZATION"] as string ?? "";
            Tuple<string, string> credentials = ParseAuthorizationHeader(authHeader);
            bool bAllowLocalIP = IPSubnetTasks.IsLocalIpAddress(WebSession.Remote.Address.ToString());

            string pwd = IoTResourceApplication.Properties.Settings.Default.CREDENTIALS_Password ?? "";
            pwd = pwd.Trim();
            // Access is granted when no password is stored, when the remote address lies in a
            // listed local range, or when the password half matches. The user name is never
            // compared.
            if (pwd == "" || bAllowLocalIP || (credentials != null && credentials.Item2 == pwd))
            {
                // The path match ignores case, so "/SetPassword?pwd=abc" also takes this branch.
                if (msg.Directive == "POST" && msg.DirectiveObj != null && msg.DirectiveObj.ToLower().StartsWith("/setpassword?pwd"))
                {
                    // For "/setpassword?pwd=abc" the second piece "abc" becomes the password. Any
                    // text after a further '=' is dropped, and a path with no '=' clears the
                    // password.
                    string[] parts = msg.DirectiveObj.Split('=');
                    if (parts.Length > 1)
                        IoTResourceApplication.Properties.Settings.Default.CREDENTIALS_Password = parts[1];
                    else
                        IoTResourceApplication.Properties.Settings.Default.CREDENTIALS_Password = "";
                    // Saving writes the new value to stored settings, so later requests check
                    // against it.
                    IoTResourceApplication.Properties.Settings.Default.Save();
                    _AuthenticationResponse.ResponseCode = 200;
                    _AuthenticationResponse.ResponseMessage = "Password set";
                    _AuthenticationResponse.ShouldCallBaseClass = false;
                }
                else
                {
                    // On this path ResponseCode stays 0 and ResponseMessage stays null.
                    _AuthenticationResponse.ShouldCallBaseClass = true;
                }

            }
            else
            {
                _AuthenticationResponse.ResponseCode = 401;
                _AuthenticationResponse.ResponseMessage = "HTTP Error 401 Unauthorized";
                _AuthenticationResponse.ShouldCallBaseClass = false;
                Console.WriteLine("BLOCKED - Request (" + msg.DirectiveObj + ") from " + WebSession.Remote.Address + " NOT AUTHORIZED");

            }

            return _AuthenticationResponse;
        }

        //basic security credentials check for public web server
        private Tuple<string, string> ParseAuthorizationHeader(string authheader)
        {
            // Null is returned for a blank header, a header without a space-separated token, or a
            // decoded token without a ':'.
            Tuple<string, string> ret = null;

            if (!String.IsNullOrWhiteSpace(authheader))
            {
                authheader = authheader.Trim();
                // The expected form is "scheme token". The scheme word is never checked, and only
                // the second piece is used.
                var authHeaderVal = authheader.Split(' ');

                if (authHeaderVal.Length >= 2)
                {
                    // Convert.FromBase64String throws a FormatException when the token is not
                    // valid base64.
                    var base64 = Convert.FromBase64String(authHeaderVal[1]);
                    var token = Encoding.UTF8.GetString(base64);
                    // Only the first two pieces are kept, so a password containing ':' is cut at
                    // that colon.
                    var tokenVal = token.Split(':');

                    if (tokenVal.Length >= 2)
                    {
                        ret = Tuple.Create(tokenVal[0].Trim(), tokenVal[1].Trim());
                    }
                }
            }

            return ret;
        }
    }
public class IPSubnetTasks
{
    private readonly byte[] _ipAddress;
    private readonly int _prefLength;

    /// <summary>
    /// The input must have exactly one '/'. IPAddress.Parse and Convert.ToInt32 throw on a bad
    /// address or prefix.
    /// </summary>
    public IPSubnetTasks(string value)
    {
        if( value == null )
            throw new ArgumentNullException( "value" );

        string[] parts = value.Split( '/' );

        if( parts.Length != 2 )
            throw new ArgumentException( "Invalid CIDR", "value" );
        _ipAddress = IPAddress.Parse( parts[ 0 ] ).GetAddressBytes();
        _prefLength = Convert.ToInt32( parts[ 1 ], 10 );
    }
    public static bool IsLocalIpAddress(string host)
    {
        // Only the first 24 bits are compared, so the trailing 100 has no effect. Every range is
        // rebuilt on each call, and a host that is not an IP address makes Contains throw.
        var checkip = new IPSubnetTasks("192.168.168.100/24");
        bool ip192_168_168 = checkip.Contains(host);

        checkip = new IPSubnetTasks("10.0.0.0/8");
        bool ip10_8 = checkip.Contains(host);

        checkip = new IPSubnetTasks("127.0.0.0/8");
        bool ip127_8 = checkip.Contains(host);

        checkip = new IPSubnetTasks("172.16.0.0/12");
        bool ip172_16 = checkip.Contains(host);

        checkip = new IPSubnetTasks("192.0.0.0/29");
        bool ip192_0_0_0 = checkip.Contains(host);

        checkip = new IPSubnetTasks("192.168.0.0/16");
        bool ip192_168 = checkip.Contains(host);

        checkip = new IPSubnetTasks("::1/128");
        bool ip6_1_128 = checkip.Contains(host);

        checkip = new IPSubnetTasks("fe80::/10");
        bool ipfe80_10 = checkip.Contains(host);

        checkip = new IPSubnetTasks("fc00::/7");
        bool ipfc00_7 = checkip.Contains(host);

        return (ip192_168_168 || ip10_8 || ip127_8 || ip172_16 || ip192_0_0_0 || ip192_168 || ip6_1_128 || ipfe80_10 || ipfc00_7);
    }


    public bool Contains( string address )
    {
        return Contains( IPAddress.Parse( address ).GetAddressBytes() );
    }
    public bool Contains( byte[] address )
    {
        if( address == null )
            throw new ArgumentNullException( "address" );
        // IPv4 blocks hold 4 bytes and IPv6 blocks hold 16, so a block never matches an address of
        // the other family.
        if( address.Length != _ipAddress.Length )
            return false;

        int i = 0;
        int pref = _prefLength;
        // Whole bytes are compared while at least 8 prefix bits remain. The leftover bits are then
        // masked in the next byte.
        for( ; pref >= 8; pref -= 8 )
        {
            if( address[ i ] != _ipAddress[ i ] )
                return false;
            i++;
        }

        if( pref > 0 )
        {
            byte block = ( byte )~( 255 >> pref );
            if( ( address[ i ] & block ) != ( _ipAddress[ i ] & block ) )
                return false;
        }

        return true;
    }
}

}
