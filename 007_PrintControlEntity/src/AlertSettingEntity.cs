/*
 * Holds one alert-setting record as plain integer fields behind public virtual get/set properties,
 * with no validation and no change tracking. The full constructor sets every field except the ID,
 * so AlertID stays 0 until it is assigned through its property. The class is marked serializable,
 * so all six fields go with a serialized instance.
 */
using System;
using PrintControl.Entity;

namespace PrintControl.Entity
{
	[Serializable]
	public class AlertSettingEntity : IAlertSettingEntity
	{
		#region Private members

		#region fields
		protected int _alertID;					
		protected int _getDataDuration;					
		protected int _deliverAlertType;					
		protected int _deliverReportDuration;					
		protected int _deliverReportType;					
		protected int _lastDeliverTime;
		#endregion
		#endregion
		#region Constructors
		public AlertSettingEntity()
		{
		}

		/// <summary>
		/// AlertID is not a parameter here, so a record built this way reads AlertID as 0 until the
		/// caller sets it.
		/// </summary>
		public AlertSettingEntity(int getDataDuration, int deliverAlertType, int deliverReportDuration, int deliverReportType, int lastDeliverTime)
		{
			_getDataDuration = getDataDuration;
			_deliverAlertType = deliverAlertType;
			_deliverReportDuration = deliverReportDuration;
			_deliverReportType = deliverReportType;
			_lastDeliverTime = lastDeliverTime;
		}
		#endregion
				
		#region Public properties
		/// <summary>
		/// Like every property here it is virtual, so a subclass can override the accessor; the
		/// setter accepts any integer, zero and negatives included.
		/// </summary>
		public virtual int AlertID
		{
			get { return _alertID; }
			set { _alertID = value;}
		}
		
		/// <summary>maps the SQL column GetDataDuration</summary>
		public virtual int GetDataDuration
		{
			get { return _getDataDuration; }
			set { _getDataDuration = value; }
		}
		
		/// <summary>maps the SQL column DeliverAlertType</summary>
		public virtual int DeliverAlertType
		{
			get { return _deliverAlertType; }
			set { _deliverAlertType = value; }
		}
		
		/// <summary>maps the SQL column DeliverReportDuration</summary>
		public virtual int DeliverReportDuration
		{
			get { return _deliverReportDuration; }
			set { _deliverReportDuration = value; }
		}
		
		/// <summary>maps the SQL column DeliverReportType</summary>
		public virtual int DeliverReportType
		{
			get { return _deliverReportType; }
			set { _deliverReportType = value; }
		}
		
		/// <summary>maps the SQL column LastDeliverTime</summary>
		public virtual int LastDeliverTime
		{
			get { return _lastDeliverTime; }
			set { _lastDeliverTime = value; }
		}

		#endregion
	}
}
