/*
 * Carries a message with an event, plus optional identity and endpoint fields that callers set
 * after construction; only the message is passed to the constructor.
 */
using System;
using OpenSource.UPnP;
using System.Net.Sockets;

namespace IoT
{
	public class LinkSmartEventArgs : EventArgs
	{
		string msg;
        private string hid;
		public string WsEndpoint;
		
		public object WsImplementingInstance;
		public string Eventmanagerurl;
		public string Networkmanagerurl;

		public LinkSmartEventArgs(String message)
		{
			msg=message;
		}

		public String Message
		{
			get
			{
				return msg;
			}
			set
			{
				msg = value;
			}
		}

        public string HID
        {
            get => hid;
            set => hid = value;
        }
    }
}
