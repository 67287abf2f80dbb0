/*
 * Holds a duration as days, hours, minutes, seconds and milliseconds, parsed from and written back
 * to a five-field CSV string. Static Save passes that string, or an empty one, to BRGEnvironments.
 * Empty input means all zero. A wrong field count, or a field that is non-numeric or negative,
 * throws UTCDateTimeEffectErrorException, while an empty field reads as 0.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace lorrevia.com.Bridge.Common
{
	public class UTCDateTime_EffectTime
	{
		/// <summary>
		/// True when any part is positive. The public setters accept negative values, and those
		/// count as no effect.
		/// </summary>
		public bool EffectTimeRequest
		{
			get
			{
				if (Days > 0)
				{
					return true;
				}
				if (Hours > 0)
				{
					return true;
				}
				if (Minutes > 0)
				{
					return true;
				}
				if (Seconds > 0)
				{
					return true;
				}
				if (Milliseconds > 0)
				{
					return true;
				}
				return false;
			}
		}
		public int Days
		{
			get;
			set;
		}
		public int Hours
		{
			get;
			set;
		}
		public int Minutes
		{
			get;
			set;
		}
		public int Seconds
		{
			get;
			set;
		}
		public int Milliseconds
		{
			get;
			set;
		}

		public UTCDateTime_EffectTime(string inCSVString)
		{
			this.CSVString = inCSVString;
		}
		public string CSVString
		{
			get
			{
				// Written in the same field order the setter reads: days, hours, minutes, seconds,
				// milliseconds.
				CSV tmpCSV = new CSV(5);
				tmpCSV[0] = this.Days.ToString();
				tmpCSV[1] = this.Hours.ToString();
				tmpCSV[2] = this.Minutes.ToString();
				tmpCSV[3] = this.Seconds.ToString();
				tmpCSV[4] = this.Milliseconds.ToString();
				return tmpCSV.Plain;
			}
			private set
			{
				if(string.IsNullOrEmpty(value) == true)
				{
					this.Days = 0;
					this.Hours = 0;
					this.Minutes = 0;
					this.Seconds = 0;
					this.Milliseconds = 0;
					return;
				}
				CSV tmpCSV = new CSV(value, CSV.StringStyle.Plain);
				// Checked before any field is assigned, so a count error leaves all five values
				// unchanged.
				if(tmpCSV.Items.Length != 5)
				{
					throw new UTCDateTimeEffectErrorException("Invalid Registry:Item Count");
				}
				this.Days = doIntTryParse(tmpCSV[0]);
				this.Hours = doIntTryParse(tmpCSV[1]);
				this.Minutes = doIntTryParse(tmpCSV[2]);
				this.Seconds = doIntTryParse(tmpCSV[3]);
				this.Milliseconds = doIntTryParse(tmpCSV[4]);
			}
		}
		/// <summary>
		/// An empty field returns 0. Text that does not parse, or a negative number, throws
		/// instead.
		/// </summary>
		private int doIntTryParse(string inString)
		{
			if(string.IsNullOrEmpty(inString) == true)
			{
				return 0;
			}
			int tmpInt;
			if(int.TryParse(inString, out tmpInt) == false)
			{
				throw new UTCDateTimeEffectErrorException("Invalid Registry:Item Value");
			}
			if(tmpInt < 0)
			{
				throw new UTCDateTimeEffectErrorException("Invalid Registry:Item Value");
			}
			return tmpInt;
		}
		/// <summary>
		/// Null saves an empty string, which the constructor later reads back as all zeros.
		/// </summary>
		public static void Save(UTCDateTime_EffectTime inUTCDateTime_EffectTime)
		{
			if(inUTCDateTime_EffectTime == null)
			{
				BRGEnvironments.SaveUTCDateTimeEffectTime(string.Empty);
			}
			else
			{
				BRGEnvironments.SaveUTCDateTimeEffectTime(inUTCDateTime_EffectTime.CSVString);
			}
		}
	}
}
