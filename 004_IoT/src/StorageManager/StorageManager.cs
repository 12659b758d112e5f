/*
 * Defines a query object for IoT state observations and a client proxy that forwards storage calls
 * to a remote service over a basic HTTP channel. The proxy builds its channel once in the
 * constructor and reuses it for Query and Store. StoreEvent, QueryEvent and Delete throw
 * NotSupportedException instead of calling the service.
 */
using System;
using System.Collections.Generic;
using IoT;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace StorageManager
{
	#region IoT

	[DataContract]
	public class IoTStateObservationsQuery
	{
		/// <summary>
		/// The default date range runs from 20 years before to 20 years after midnight of today's
		/// local date, so a query that sets no bounds spans 40 years. Take and Skip start at zero,
		/// the flags start false, and TypeOf, ResultTime and PhenomenonTime start null.
		/// </summary>
		public IoTStateObservationsQuery()
		{
			// DataContractSerializer does not run constructors when it deserializes, so these
			// defaults apply only to objects created in code.
			After = DateTime.Today.AddYears(-20); // no date before this will be returned
			Before = DateTime.Today.AddYears(20); // no date after this will be returned
		}

		private string omPhentomenonProperty;
		[DataMember]
		public string PropertyId
		{
			get { return omPhentomenonProperty; }
			set { omPhentomenonProperty = value; }
		}

		private bool orderByAscending;
		[DataMember]
		public bool OrderByAscending
		{
			get { return orderByAscending; }
			set { orderByAscending = value; }
		}

		private int maxObs;
		[DataMember]
		public int Take
		{
			get { return maxObs; }
			set { maxObs = value; }
		}

		private DateTime after;
		[DataMember]
		public DateTime After
		{
			get { return after; }
			set { after = value; }
		}

		private DateTime before;
		[DataMember]
		public DateTime Before
		{
			get { return before; }
			set { before = value; }
		}

		private List<string> typeOf;
		[DataMember]
		public List<string> TypeOf
		{
			get { return typeOf; }
			set { typeOf = value; }
		}

		private int skip;
		[DataMember]
		public int Skip
		{
			get { return skip; }
			set { skip = value; }
		}

		private DateTime? resultTime = null;
		[DataMember]
		public DateTime? ResultTime
		{
			get { return resultTime; }
			set { resultTime = value; }
		}

		private bool useLatestResultTime = false;
		[DataMember]
		public bool UseLatestResultTime
		{
			get { return useLatestResultTime; }
			set { useLatestResultTime = value; }
		}

		private DateTime? phenomenonTime = null;
		[DataMember]
		public DateTime? PhenomenonTime
		{
			get { return phenomenonTime; }
			set { phenomenonTime = value; }
		}
	}

	#endregion
}

namespace IoT
{
	public class RemoteStorageManagerProxy : IRemoteStorageManager
	{
		private string endpoint;
		private IRemoteStorageManager channel;

		public RemoteStorageManagerProxy(string endpoint)
		{
			this.endpoint = endpoint;

			// instantiate an http channel to this endpoint 
			BasicHttpBinding binding = new BasicHttpBinding();
			binding.Name = "BasicHttpBinding_IRemoteStorageManager";

			// The channel is created once and shared by every forwarded call. Errors from the
			// remote service reach the caller unchanged, because nothing here catches them.
			channel = ChannelFactory<IRemoteStorageManager>.CreateChannel(binding, new EndpointAddress(endpoint));
		}

		public string Endpoint
		{
			get { return endpoint; }
		}

		public List<IotEntity> Query(DeviceQuery query)
		{
			return channel.Query(query);
		}

		public void Store(IotEntity state)
		{
			channel.Store(state);
		}

		public void StoreEvent(IotEventItem eventItem)
		{
			throw new NotSupportedException();
		}

		public List<IotEventItem> QueryEvent(EventQuery query)
		{
			throw new NotSupportedException();
		}

		public void Delete(IotEntity state)
		{
			throw new NotSupportedException();
		}
	}
}
