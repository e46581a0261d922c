/*
 * Holds the thermostat's settings as shared static state and converts them to and from an 86-byte
 * parameter image. The image has a little-endian checksum at bytes 0–1, a big-endian
 * minute-of-week clock at 2–3, parameter bytes from 6 and a 60-byte calendar block from 26.
 * ParametersToBytes, CalendarToBytes and RTClockToBytes fill the image from the Parameters object,
 * the CalendarList and the current time. BytesToParametersAndCalendar reads the image back only
 * when its stored checksum matches. The two writers that touch checksummed bytes recompute the
 * checksum themselves, so they can run in either order.
 */
using System;

namespace ThermWin
{
	public class ThermostatData
	{
		#region properties

		public const int SoftwareVersionMajor = 1;
		public const int SoftwareVersionMinor = 0;

		/// <summary>
		/// Compared with FirmwareImage.FirmwareVersion in ParametersToBytes.
		/// </summary>
		public const int FIRSTWORKINGVERSION = 1;
		public const int WEEKKLOKOFFVERSION = 1;

		static string news = "";
		public static string News
		{
			get { return ThermostatData.news; }
			set { ThermostatData.news = value; }
		}

		static bool autoUpdate = false;
		public static bool AutoUpdate
		{
			get { return ThermostatData.autoUpdate; }
			set { ThermostatData.autoUpdate = value; }
		}

		static bool readEeprom = false;
		public static bool ReadEeprom
		{
			get { return ThermostatData.readEeprom; }
			set { ThermostatData.readEeprom = value; }
		}

		static bool updateVer28Param = false;
		public static bool UpdateVer28Param
		{
			get { return ThermostatData.updateVer28Param; }
			set { ThermostatData.updateVer28Param = value; }
		}

		static int hardwareVersion = 11;
		public static int HardwareVersion
		{
			get { return ThermostatData.hardwareVersion; }
			set { ThermostatData.hardwareVersion = value; }
		}

		static int bootloaderVersion = 11;
		public static int BootloaderVersion
		{
			get { return ThermostatData.bootloaderVersion; }
			set { ThermostatData.bootloaderVersion = value; }
		}

		/// <summary>
		/// PutFirmwareByte writes into this image's byte array, and ParametersToBytes reads its
		/// version.
		/// </summary>
		static FirmwareImage firmwareImage = new FirmwareImage();
		public static FirmwareImage FirmwareImage
		{
			get{ return ThermostatData.firmwareImage; }
			set{ ThermostatData.firmwareImage = value; }
		}

		static bool skipCalcedCRC = false;
		public static bool SkipCalcedCRC
		{
			get { return ThermostatData.skipCalcedCRC; }
			set { ThermostatData.skipCalcedCRC = value; }
		}

		static bool mustUpdateFirmware = false;
		public static bool MustUpdateFirmware
		{
			get { return ThermostatData.mustUpdateFirmware; }
			set { ThermostatData.mustUpdateFirmware = value; }
		}


		/// <summary>
		/// The inclusive span 0x4001aa–0x4001ff is 0x56 = 86 addresses, the same as the length of
		/// parameterBytes.
		/// </summary>
		public const int StartAddressData = 0x4001aa;
		public const int LastAddressData = 0x4001ff;

		/// <summary>
		/// Byte offsets into parameterBytes. SizeOfCalendar (60) also serves as minutes per hour in
		/// the clock arithmetic, and MaxCalendarEntries two-byte slots fill exactly SizeOfCalendar
		/// bytes.
		/// </summary>
		public const int OffsetRTClock = 2;
		public const int SizeOfRTClock = 2;
		public const int OffsetParameters = 6;
		public const int SizeOfParameters = 10;
		public const int OffsetClockBlock1 = 26;
		public const int SizeOfCalendar = 60;
		public const int MaxCalendarEntries = 30;

		/// <summary>
		/// Init and BytesToCalendar replace this list rather than clearing it, so a reference taken
		/// earlier from CalenderList stops tracking the shared calendar.
		/// </summary>
		static CalendarList calenderList = new CalendarList();
		public static CalendarList CalenderList
		{
			get { return ThermostatData.calenderList; }
		}

		static bool startingUp = true;
		public static bool StartingUp
		{
			get { return ThermostatData.startingUp; }
			set { ThermostatData.startingUp = value; }
		}

		public static bool CalendarIsAvailable
		{
			get { return (calenderList != null && calenderList.Count > 0); }
		}

		static bool usingDayClock = false;
		/// <summary>
		/// CalendarToBytes and BytesToCalendar read and set the field directly.
		/// </summary>
		public static bool UsingDayClock
		{
			get { return usingDayClock; }
			// Switching mode empties the list, since CalendarToBytes encodes the two modes
			// differently. Assigning the current value keeps the entries.
			set
			{
				if (usingDayClock != value)
				{
					calenderList.Clear();
				}
				usingDayClock = value;
			}
		}

		/// <summary>
		/// 86 bytes: header and parameters up to OffsetClockBlock1, then the calendar block.
		/// </summary>
		static byte[] parameterBytes = new byte[OffsetClockBlock1 + SizeOfCalendar];
		static byte[] firmwarePropertyBytes = new byte[8];

		public static byte[] ParameterBytes
		{
			get { return ThermostatData.parameterBytes; }
		}

		/// <summary>
		/// Init and the setter replace this instance; the byte conversions read and write whichever
		/// instance is current.
		/// </summary>
		static Parameters m_parameters = new Parameters();
		public static Parameters Parameters
		{
			get
			{
				return m_parameters;
			}
			set
			{
				m_parameters = value;
			}
		}

		/// <summary>
		/// Receives the deactivation hours instead of parameterBytes for the first working firmware
		/// version. ClearBytes resets it to 0.
		/// </summary>
		static byte paraByteCLOCK_DEACT_SET = 0;
        
		public static byte ParaByteCLOCK_DEACT_SET
		{
			get { return ThermostatData.paraByteCLOCK_DEACT_SET; }
			set { ThermostatData.paraByteCLOCK_DEACT_SET = value; }
		}
		#endregion

		#region methods

		/// <summary>
		/// Left-pads a one-character hex string with 0, so "A" becomes "0A"; longer strings pass
		/// through unchanged.
		/// </summary>
		private static string padHex(string sh)
		{
			if (sh.Length == 1)
			{
				return "0" + sh;
			}
			else
			{
				return sh;
			}
		}

		/// <summary>
		/// Formats byte 0 of BitConverter's output, which on little-endian machines is the least
		/// significant byte. For a byte value such as 10 this gives "0A".
		/// </summary>
		private static string intToHexString(int i)
		{
			byte[] byteArray = BitConverter.GetBytes(i);
			return string.Format("{0}", padHex(byteArray[0].ToString("X")));
		}

		/// <summary>
		/// Writes a text report of the current image to filename, creating or overwriting it. The
		/// report holds a hex dump, the decoded clock, six parameter fields, a checksum check, then
		/// blidText and the deactivation byte.
		/// </summary>
		public static void DumpParametersToFile(string blidText, string filename)
		{
			int i;
			int l;
			decimal dclock;
			decimal hclock;
			decimal mclock;

			System.IO.TextWriter tw = new System.IO.StreamWriter(filename);
			tw.WriteLine("TA  " + SoftwareVersionMajor + "." + SoftwareVersionMinor);
			tw.WriteLine(DateTime.Now);
			tw.WriteLine("");
			for ( i =0; i < parameterBytes.Length; i++)
			{
				// The break also fires at index 0, so the dump starts with an empty line and then
				// shows 8 bytes per row.
				if (i % 8 == 0)
					tw.WriteLine("");
				tw.Write("0x"+intToHexString( parameterBytes[i])+ " ");			
			}
			tw.WriteLine("");
			tw.WriteLine("");

			// Clock bytes are big-endian minutes since Monday 00:00. For example, 0x05, 0x FA
			// gives 1530, which decodes to day 1, 1:30.
			l = (parameterBytes[OffsetRTClock] * 256) + parameterBytes[OffsetRTClock + 1];
			dclock = Math.Floor((decimal)l / (decimal)(24 * SizeOfCalendar));
			hclock = Math.Floor(((decimal)l - (decimal)(24 * SizeOfCalendar) * dclock) / SizeOfCalendar);
			mclock = Math.Floor((decimal)l - ((decimal)(24 * SizeOfCalendar) * dclock) - (hclock * SizeOfCalendar));

			tw.WriteLine("param 2,3 => " + l + " minuten van week   monday=0   d h:m =>" + dclock + " " + hclock + ":" + mclock);

			// Bytes 15–20 are parameter offsets 9 to 14. Temperatures are stored in half degrees,
			// so a stored 41 prints as 20.5.
			tw.WriteLine("AT:" + (double)parameterBytes[15] / 2 +
							" MT:" + (double)parameterBytes[16] / 2 +
							" CP:" + parameterBytes[17] +
							" RT:" + (double)parameterBytes[18] / 2 +
							" RP:" + parameterBytes[19] +
							" CT:" + (double)parameterBytes[20] / 2);

			// Recomputes the same sum as CalculateChecksum inline and compares it with the
			// little-endian stored value in bytes 0–1.
			l = 0x33;
			for (	i = OffsetParameters; 
					i < parameterBytes.Length; 
					i++)
			{
				l += parameterBytes[i];
			}
			if (l == (parameterBytes[1] * 256 + parameterBytes[0]))
			{
				tw.WriteLine("checksum ok");
			}
			else
			{
				tw.WriteLine("CHECKSUM FAULT  must be " + l);
			}
			tw.WriteLine();

			tw.WriteLine();
			tw.WriteLine();
			tw.WriteLine(blidText);
			tw.WriteLine("CLOCK_DEACT_SET => " + ParaByteCLOCK_DEACT_SET);
			tw.WriteLine();
			tw.Close();
		}

		/// <summary>
		/// Sets every image byte to 0xFF, the value that CalendarToBytes and BytesToCalendar treat
		/// as an empty slot.
		/// </summary>
		public static void ClearBytes()
		{
			int i;

			for (i = 0; i < parameterBytes.Length; i++)
			{
				parameterBytes[i] = 0xFF;
			}
			ParaByteCLOCK_DEACT_SET = 0;
		}

		/// <summary>
		/// Resets the image and replaces the parameter and calendar objects with fresh defaults;
		/// the firmware image and the mode flags are left as they are.
		/// </summary>
		public static void Init()
		{
			ClearBytes();
			m_parameters = new Parameters();
			calenderList = new CalendarList();
		}

		/// <summary>
		/// Has no range check of its own, so an index outside 0–85 throws IndexOutOfRangeException
		/// from the array. It does not update the checksum.
		/// </summary>
		public static void PutParameterByte(int i, byte val)
		{
			parameterBytes[i] = val;
		
		}

		/// <summary>
		/// Writes into whichever FirmwareImage is current, so assigning FirmwareImage redirects
		/// later writes.
		/// </summary>
		public static void PutFirmwareByte(int i, byte val)
		{
			firmwareImage.FirmwareImageBytes[i] = val;
		}

		/// <summary>
		/// Sums bytes 6–85 and adds 0x33. Bytes 0–5, which hold the checksum and the clock, are
		/// excluded, so the clock can change without a new checksum. The largest possible result,
		/// 80 × 255 + 0x33 = 20451, fits in the two checksum bytes.
		/// </summary>
		public static int CalculateChecksum()
		{
			int checksum = 0;
			int i;

			for (i = OffsetParameters; i < parameterBytes.Length; i++)
			{
				checksum += parameterBytes[i];
			}
			checksum += 0x33;

			return checksum;
		}

		/// <summary>
		/// Rebuilds the calendar block from calenderList, then the checksum. Pre-filling the block
		/// with 0xFF makes every slot past the last entry read back as empty.
		/// </summary>
		public static void CalendarToBytes()
		{
			int i;

			for (i = OffsetClockBlock1; i < parameterBytes.Length; i++)
			{
				parameterBytes[i] = 0xFF;
			}

			if (usingDayClock)
			{
				if (calenderList.Count == 1)
				{
					CalendarEntry entry = calenderList[0];

					int mins = entry.Minutes % SizeOfCalendar;
					int hours = entry.Minutes / SizeOfCalendar;
					// Setting both top bits marks day-clock mode for BytesToCalendar, and the
					// hours go in the low six bits. For example, 450 minutes encodes as 0xC7,
					// 0x1E.
					parameterBytes[OffsetClockBlock1] =  0xC0;
					parameterBytes[OffsetClockBlock1+1] = (byte)(mins & 0xFF);
					parameterBytes[OffsetClockBlock1] += (byte)(hours & 0x3F);
				}
				else if (calenderList.Count > 1)
				{
				}

			}
			else
			{
				i = OffsetClockBlock1;
				// Each entry takes two bytes, so more than MaxCalendarEntries entries would index
				// past the end of parameterBytes and throw.
				foreach (CalendarEntry entry in calenderList)
				{
					parameterBytes[i] = 0;
					parameterBytes[i+1] = 0;

					// The top two bits carry the slot type: Comfort is 10, Rest is 01 and
					// AntiFrost is 00.
					switch (entry.PeriodType)
					{
						case TimeSlotType.Comfort:
							parameterBytes[i] += 0x80;
							break;
						case TimeSlotType.Rest:
							parameterBytes[i] += 0x40;
							break;
						case TimeSlotType.AntiFrost:
							break;
					}
					// The remaining 14 bits hold Minutes, high part first. For example, Rest at
					// 2000 minutes (0x7D0) gives 0x47, 0xD0; a full week of 10080 minutes stays
					// below 0x4000.
					parameterBytes[i + 1] = (byte)(entry.Minutes & 0xFF);
					parameterBytes[i] += (byte)((entry.Minutes / 0x100) & 0x3F);

					i += 2;
				}
			}
			UpdateChecksum();
		}

		/// <summary>
		/// Stores the checksum in Parameters.Checksum and in bytes 0 (low) and 1 (high). Call it
		/// after any direct change to bytes 6–85.
		/// </summary>
		public static void UpdateChecksum()
		{
			m_parameters.Checksum = CalculateChecksum();
			parameterBytes[0] = (byte)(m_parameters.Checksum & 0xFF);
			parameterBytes[1] = (byte)(m_parameters.Checksum >> 0x8);
		}

		/// <summary>
		/// Doubles temperatures into half-degree units. Int fields keep only their low byte.
		/// Decimal temperatures truncate toward zero, so 20.25 × 2 = 40.5 becomes 40, and a doubled
		/// value above 255 throws OverflowException.
		/// </summary>
		public static void ParametersToBytes()
		{
			int i;

			// Offsets 2 and 3 (bytes 8 and 9) are not written here, so they keep their earlier
			// content, which still counts in the checksum.
			i = OffsetParameters;
			parameterBytes[i] = (byte)(m_parameters.LightSensitive);

			parameterBytes[i + 0x1] = (byte)(m_parameters.MotionHysteresis);
			parameterBytes[i + 0x4] = (byte)(m_parameters.HeaterOnMin);
			parameterBytes[i + 0x5] = (byte)(m_parameters.HeaterOffMin);
			parameterBytes[i + 0x7] = (byte)(m_parameters.ComfPTemp * 2);
			parameterBytes[i + 0x8] = (byte)(m_parameters.AlarmSettings);
			parameterBytes[i + 0x9] = (byte)(m_parameters.AntiFrostTemp * 2);

			parameterBytes[i + 0xa] = (byte)(m_parameters.MaxTemp * 2);
			parameterBytes[i + 0xb] = (byte)(m_parameters.ComfortTime);
			parameterBytes[i + 0xc] = (byte)(m_parameters.RestTemp * 2);
			parameterBytes[i + 0xd] = (byte)(m_parameters.RestTime);
			parameterBytes[i + 0xe] = (byte)(m_parameters.ComfortTemp * 2);

			parameterBytes[i + 0xf] = (byte)(m_parameters.ExtendedComfortTime);
			// For the first working firmware version the deactivation hours live outside the
			// image, so they are not in this checksum. Otherwise they are byte 12, which the
			// checksum covers, so it is computed after them.


			if (ThermostatData.FirmwareImage.FirmwareVersion == FIRSTWORKINGVERSION)
			{
				ParaByteCLOCK_DEACT_SET = (byte)(m_parameters.WeekClockDeactHours);
			}
			else
			{
				parameterBytes[i + 0x6] = (byte)(m_parameters.WeekClockDeactHours);
			}
			UpdateChecksum();

		}

		/// <summary>
		/// Stores the current local time as minutes since Monday 00:00, big-endian in bytes 2–3.
		/// These bytes lie outside the checksum, so no recompute follows.
		/// </summary>
		public static void RTClockToBytes()
		{
			int i;

			DateTime currtime = DateTime.Now;

			int totalminutes;

			int minutes;
			int hours;
			int dayOfWeek;
			minutes = currtime.Minute;
			hours = currtime.Hour;

			// DayOfWeek counts Sunday as 0; subtracting one makes Monday 0, and Sunday wraps to 6.
			dayOfWeek = (int)currtime.DayOfWeek;
			dayOfWeek--;
			if (dayOfWeek == -1) dayOfWeek = 6;

			// For example, Wednesday 14:25 gives 25 + 840 + 2 × 1440 = 3745 = 0x0EA1, which is
			// stored as 0x0E, 0xA1. The week maximum of 10079 fits in 16 bits.
			totalminutes = minutes + (hours * SizeOfCalendar) + (dayOfWeek * 24 * SizeOfCalendar);

			i= OffsetRTClock;
			parameterBytes[i]			 = (byte)(totalminutes >> 8);
			parameterBytes[i + 1]     = (byte)(totalminutes & 0xff);
		}

		/// <summary>
		/// Decodes the image only when the stored checksum equals the recomputed one, halving
		/// temperatures back to degrees. On a mismatch, the parameters and calendar are left
		/// unchanged, but Checksum is still set to the stored value.
		/// </summary>
		public static void BytesToParametersAndCalendar()
		{
			int i;
			int checksum;
			int calcedchecksum;


			checksum = parameterBytes[0] + (parameterBytes[1] * 0x100);
			m_parameters.Checksum = checksum;
			calcedchecksum = CalculateChecksum();

			if (calcedchecksum == checksum)
			{
				i = OffsetParameters;

				m_parameters.LightSensitive = parameterBytes[i];

				m_parameters.MotionHysteresis = parameterBytes[i + 0x1];
				m_parameters.HeaterOnMin = parameterBytes[i + 0x4];
				m_parameters.HeaterOffMin = parameterBytes[i + 0x5];
				m_parameters.ComfPTemp = (decimal)parameterBytes[i + 0x7] / 2;


				m_parameters.AlarmSettings = parameterBytes[i + 0x8];
				m_parameters.AntiFrostTemp = (decimal)parameterBytes[i + 0x9] / 2;
				m_parameters.MaxTemp = (decimal)parameterBytes[i + 0xa] / 2;
				m_parameters.ComfortTime = parameterBytes[i + 0xb];
				m_parameters.RestTemp = (decimal)parameterBytes[i + 0xc] / 2;
				m_parameters.RestTime = parameterBytes[i + 0xd];
				m_parameters.ComfortTemp = (decimal)parameterBytes[i + 0xe] / 2;
				m_parameters.ExtendedComfortTime = parameterBytes[i + 0xf];

				BytesToCalendar();
			}
		}

		/// <summary>
		/// Always starts a new list. If the first slot is all 0xFF, the list stays empty and the
		/// day-clock flag keeps its previous value.
		/// </summary>
		private static void BytesToCalendar()
		{
			int i;

			calenderList = new CalendarList();

			i = OffsetClockBlock1;
			if (parameterBytes[i] != 0xff || parameterBytes[i + 1] != 0xff)
			{
				usingDayClock = ((parameterBytes[i] >> 6) & 0x3) == 3;
				if (usingDayClock)
				{
					CalendarEntry entry = new CalendarEntry();
					int nrL = parameterBytes[i + 1] & 0xFF;
					int nrH = parameterBytes[i]	   & 0x3F;

					// Reverses the day-clock encoding as hours × 60 plus minutes, so 0xC7, 0x1E
					// gives 450. The Minutes setter then rounds the result to 10 minutes.
					entry.Minutes = nrL + (nrH * SizeOfCalendar);
					calenderList.Add(entry);
				}
				else
				{
					// Scans all 30 slots and skips empty ones rather than stopping at the first,
					// so a gap does not end the list.
					for (int count = 0; count < MaxCalendarEntries; count++)
					{
						int index = i + count * 2;
						if ((parameterBytes[index] != 0xff || parameterBytes[index + 1] != 0xff))
						{
							CalendarEntry entry = new CalendarEntry();

							int periodType = parameterBytes[index] >> 6;
							switch (periodType)
							{
								case 0:
									entry.PeriodType = TimeSlotType.AntiFrost;
									break;
								case 1:
									entry.PeriodType = TimeSlotType.Rest;
									break;
								case 2:
									entry.PeriodType = TimeSlotType.Comfort;
									break;
								// Type 3 leaves PeriodType at its default, Comfort, which is the
								// enum's zero value.
								case 3:
									break;
							}
							// The 14-bit value passes through the Minutes setter, which rounds it
							// to the nearest 10 minutes.
							entry.Minutes = parameterBytes[index + 1] +
								((parameterBytes[index] & 0x3F) * 0x100);

							calenderList.Add(entry);
						}
					}
				}
			}
		}
		#endregion
	}

	#region Parameters
	/// <summary>
	/// Holds the decoded settings, with temperatures in degrees; the image stores them as half
	/// degrees.
	/// </summary>
	public class Parameters
	{
		/// <summary>
		/// Preset values for the fields. They are static fields, not constants, so they can be
		/// changed at run time.
		/// </summary>
		public static int LIGHTSENSITIVE_HIGH = 0x2;
		public static int LIGHTSENSITIVE_MEDIUM = 0x4;
		public static int LIGHTSENSITIVE_LOW = 0x6;

		public static int MOTIONHYSTERESIS_HIGH = 0x3;
		public static int MOTIONHYSTERESIS_MEDIUM = 0x5;
		public static int MOTIONHYSTERESIS_LOW = 0x8;

		public static int HEATERON_LUCHTVERWARMING = 0xC;
		public static int HEATEROFF_LUCHTVERWARMING = 0x12;
		public static int HEATERON_RADIATOREN = 0x12;
		public static int HEATEROFF_RADIATOREN = 0x1E;
		public static int HEATERON_VLOERVERWARMING_RADIATOREN = 0x24;
		public static int HEATEROFF_VLOERVERWARMING_RADIATOREN = 0x1E;
		public static int HEATERON_VLOERVERWARMING = 0x3C;
		public static int HEATEROFF_VLOERVERWARMING = 0x3C;

		#region structure

		private int checksum = 0;
		public int Checksum
		{
			get { return checksum; }
			set
			{
				checksum = value;
			}
		}

		private int lightSensitive = 0;
		public int LightSensitive
		{
			get { return lightSensitive; }
			set
			{
				lightSensitive = value;
			}
		}

		private int motionHysteresis = 0;
		public int MotionHysteresis
		{
			get { return motionHysteresis; }
			set
			{
				motionHysteresis = value;
			}
		}

		private int heaterOnMin = 0;
		public int HeaterOnMin
		{
			get { return heaterOnMin; }
			set
			{
				heaterOnMin = value;
			}
		}

		private int heaterOffMin = 0;
		public int HeaterOffMin
		{
			get { return heaterOffMin; }
			set
			{
				heaterOffMin = value;
			}
		}

		private decimal comfPTemp = 0;
		public decimal ComfPTemp
		{
			get { return comfPTemp; }
			set
			{
				comfPTemp = value;
			}
		}

		private int alarmSettings = 0;
		public int AlarmSettings
		{
			get { return alarmSettings; }
			set
			{
				alarmSettings = value;
			}
		}

		private decimal antiFrostTemp = 0;
		public decimal AntiFrostTemp
		{
			get { return antiFrostTemp; }
			set
			{
				antiFrostTemp = value;
			}
		}

		private decimal maxTemp = 0;
		public decimal MaxTemp
		{
			get { return maxTemp; }
			set
			{
				maxTemp = value;
			}
		}

		private int comfortTime = 0;
		public int ComfortTime
		{
			get { return comfortTime; }
			set
			{
				comfortTime = value;
			}
		}

		private decimal comfortTemp = 0;
		public decimal ComfortTemp
		{
			get { return comfortTemp; }
			set
			{
				comfortTemp = value;
			}
		}

		private int extendedComfortTime = 0;
		public int ExtendedComfortTime
		{
			get { return extendedComfortTime; }
			set
			{
				extendedComfortTime = value;
			}
		}

		private int restTime = 0;
		public int RestTime
		{
			get { return restTime; }
			set
			{
				restTime = value;
			}
		}

		private decimal restTemp = 0;
		public decimal RestTemp
		{
			get { return restTemp; }
			set
			{
				restTemp = value;
			}
		}

		private int weekClockDeactHours = 0;
		public int WeekClockDeactHours
		{
			get
			{
				return weekClockDeactHours;
			}
			// Accepts only whole days from 24 to 168 hours; any other value, such as 50, becomes
			// 0. The largest value, 168, fits in one image byte.
			set
			{
				switch (value)
				{
					case 24:
						weekClockDeactHours = 24;
						break;
					case 48:
						weekClockDeactHours = 48;
						break;
					case 72:
						weekClockDeactHours = 72;
						break;
					case 96:
						weekClockDeactHours = 96;
						break;
					case 120:
						weekClockDeactHours = 120;
						break;
					case 144:
						weekClockDeactHours = 144;
						break;
					case 168:
						weekClockDeactHours = 168;
						break;
					default:
						weekClockDeactHours = 0;
						break;
				}
			}
		}

		/// <summary>
		/// Maps to bit 0x80 of AlarmSettings. Clearing it leaves the other bits alone, so 0x85
		/// becomes 0x05.
		/// </summary>
		public bool SwitchOnPIR
		{
			get
			{
				return ((AlarmSettings & 128) == 128);
			}
			set
			{
				if (value)
				{
					AlarmSettings = AlarmSettings | 128;
				}
				else
				{
					AlarmSettings = AlarmSettings & (~128);
				}
			}
		}
	
		#endregion

		#region routines
		/// <summary>
		/// AlarmSettings and ExtendedComfortTime keep their field default of 0.
		/// </summary>
		public Parameters()
		{
			LightSensitive = LIGHTSENSITIVE_MEDIUM;
			MotionHysteresis = MOTIONHYSTERESIS_MEDIUM;
			HeaterOnMin = HEATERON_RADIATOREN;
			HeaterOffMin = HEATEROFF_RADIATOREN;
			ComfPTemp = 20.0M;
			AntiFrostTemp = 1.0M;
			MaxTemp = 30.0M;
			ComfortTime = 12;
			RestTemp = 15.0M;
			RestTime = 12;
			ComfortTemp = 20.0M;
			SwitchOnPIR = false; //get/set must come after AlarmSettings
			weekClockDeactHours = 0;
		}
		#endregion
	}
	#endregion

	#region CalendarList en CalendarEntry
	/// <summary>
	/// Comfort is the zero value, so an entry made with the parameterless constructor starts as
	/// Comfort.
	/// </summary>
	public enum TimeSlotType
	{
		Comfort,
		Rest,
		AntiFrost
	}

	/// <summary>
	/// One calendar slot: a type and a minute count, rounded to MinuteResolution.
	/// </summary>
	public class CalendarEntry : IComparable
	{
		public const int MaxDays = 7;
		public const int MaxMinutes = 60 * 24 * 7; // minutes in one week
		public const int MinuteResolution = 10;

		#region structure

		private TimeSlotType periodType;
		public TimeSlotType PeriodType
		{
			get
			{
				return periodType;
			}
			set
			{
				periodType = value;
			}
		}

		/// <summary>
		/// Counts whole days in Minutes; for example, 3745 gives 2.
		/// </summary>
		public int Day
		{
			get
			{
				return minutes / (60 * 24); // minutes in one day
			}
		}

		private int minutes;
		public int Minutes
		{
			get
			{
				return minutes;
			}
			set
			{
				// Rounds to the nearest multiple of 10, with halves going up: 454 becomes 450 and
				// 455 becomes 460. Integer division rounds toward zero, so a small negative value
				// such as -7 becomes 0.
				minutes = (((value + 5) / MinuteResolution) * MinuteResolution);
			}
		}

		#endregion

		#region routines
		public CalendarEntry()
		{
		}

		public CalendarEntry(TimeSlotType timeSlotType, int p_minutes)
		{
			periodType = timeSlotType;
			Minutes = p_minutes;
		}

		/// <summary>
		/// Orders by Minutes only, so entries of different types at the same time compare equal. An
		/// argument that is not a CalendarEntry throws InvalidCastException.
		/// </summary>
		public int CompareTo(object obj)
		{
			CalendarEntry entry = (CalendarEntry)obj;

			return Minutes - entry.Minutes;
		}
		#endregion
	}
	/// <summary>
	/// Adds nothing to List&lt;CalendarEntry&gt;; ThermostatData uses it as the calendar store.
	/// </summary>
	public class CalendarList : System.Collections.Generic.List<CalendarEntry>
	{
		#region routines
		public CalendarList()
		{
		}
		#endregion
	}
	#endregion
}
