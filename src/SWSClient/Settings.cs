/*
 * Loads a fixed set of named string settings from the executable's appSettings section into an
 * in-memory array, exposes each one as a property, and writes changes back. The constructor opens
 * the config and adds any missing keys with empty values, with FileNameType getting "0". It saves
 * if anything was added, then copies every value into _settingValues. Properties read and write
 * that array by ESetting index, so _settingNames and ESetting must list the same keys in the same
 * order. Save writes back only the keys whose value differs, then saves the file.
 */
namespace SWSClient
{
	using System;
	using System.Configuration;

	public class Settings
	{
		/// <summary>
		/// Kept for the object's lifetime so Save writes to the same configuration that was read.
		/// </summary>
		private readonly Configuration _config;
		/// <summary>
		/// Parallel with _settingValues: index i names the value at index i and matches ESetting
		/// member i.
		/// </summary>
		private string[] _settingNames;
		private string[] _settingValues;

		/// <summary>
		/// The existence check must run before GetSettingsValues, which reads .Value on each key
		/// and would throw a NullReferenceException for an absent one.
		/// </summary>
		public Settings()
		{
			//The array name are simply the names of each settings defined in the Settings.settings created in the project
			_settingNames = new[] { "Url", "Passcode", "uploadFolder", "Folder", "FileExt", "FileNameType", "FileNameFixed", "FileNameStart", "FileNameEnd", "FileMd5Code", "FileMulMd5Code", "FileNameAutoYearFormat", "IsSendPast", "PastDay", "CmStartH", "CmStartM", "isFileSet", "FileSetS", "BatPath", "FileVer", "OldDataPath", "DataNewPath", "iskDataReD", "UFileSize" };

			//Array the hold the value of each matched setting names
			_settingValues = new string[_settingNames.GetLength(0)];

			//Open config from AppConfig
			_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

			//Check if Settings already contain the aforementioned setting names set in the Settings.settings
			CheckSettingsExistance();

			//Retrieve the values into the array
			GetSettingsValues();
		}

		/// <summary>
		/// Stored in the config as its integer: Fixed is 0, ByDate is 1 and Auto is 2.
		/// </summary>
		public enum EFileNameType
		{
			Fixed,
			ByDate,
			Auto,
		}

		//Settings reference keys
		private enum ESetting
		{
			/// <summary>
			/// Member order is the array index. For example, ESetting.FileExt is 4, so FileExt uses
			/// _settingValues[4], and _settingNames[4] must be "FileExt".
			/// </summary>
			Url,
			Passcode,
			uploadFolder,
			Folder,
			FileExt,
			FileNameType,
			FileNameFixed,
			FileNameStart,
			FileNameEnd,
			FileMd5Code,
			FileMulMd5Code,
			FileNameAutoYearFormat,
			IsSendPast,
			PastDay,
			CmStartH,
			CmStartM,
			isFileSet,
			FileSetS,
			BatPath,
			FileVer,
			OldDataPath,
			DataNewPath,
			iskDataReD,
			UFileSize
		}

		/// <summary>
		/// Each string property only reads or writes its array slot, with no parsing or validation;
		/// nothing reaches the config file until Save.
		/// </summary>
		public string Url
		{
			get { return _settingValues[(int)ESetting.Url]; }
			set { _settingValues[(int)ESetting.Url] = value; }
		}

		public string Passcode
		{
			get { return _settingValues[(int)ESetting.Passcode]; }
			set { _settingValues[(int)ESetting.Passcode] = value; }
		}


		public string uploadFolder
		{
			get { return _settingValues[(int)ESetting.uploadFolder]; }
			set { _settingValues[(int)ESetting.uploadFolder] = value; }
		}

		public string Folder
		{
			get { return _settingValues[(int)ESetting.Folder]; }
			set { _settingValues[(int)ESetting.Folder] = value; }
		}

		public string FileExt
		{
			get { return _settingValues[(int)ESetting.FileExt]; }
			set { _settingValues[(int)ESetting.FileExt] = value; }
		}

		public EFileNameType FileNameType
		{
			// Parses the stored text on every read. Non-numeric text throws FormatException, while
			// a number outside 0–2 casts without error to an unnamed enum value.
			get { return (EFileNameType)Int32.Parse(_settingValues[(int)ESetting.FileNameType]); }
			// Stores the enum as integer text, for example ByDate becomes "1".
			set { _settingValues[(int)ESetting.FileNameType] = ((int)value).ToString(); }
		}

		public string FileNameFixed
		{
			get { return _settingValues[(int)ESetting.FileNameFixed]; }
			set { _settingValues[(int)ESetting.FileNameFixed] = value; }
		}

		public string FileNameStart
		{
			get { return _settingValues[(int)ESetting.FileNameStart]; }
			set { _settingValues[(int)ESetting.FileNameStart] = value; }
		}

		public string FileNameEnd
		{
			get { return _settingValues[(int)ESetting.FileNameEnd]; }
			set { _settingValues[(int)ESetting.FileNameEnd] = value; }
		}

		public string FileMd5Code
		{
			get { return _settingValues[(int)ESetting.FileMd5Code]; }
			set { _settingValues[(int)ESetting.FileMd5Code] = value; }
		}

		public string FileMulMd5Code
		{
			get { return _settingValues[(int)ESetting.FileMulMd5Code]; }
			set { _settingValues[(int)ESetting.FileMulMd5Code] = value; }
		}

		public string FileNameAutoYearFormat
		{
			get { return _settingValues[(int)ESetting.FileNameAutoYearFormat]; }
			set { _settingValues[(int)ESetting.FileNameAutoYearFormat] = value; }
		}


		public string IsSendPast
		{
			get { return _settingValues[(int)ESetting.IsSendPast]; }
			set { _settingValues[(int)ESetting.IsSendPast] = value; }
		}

		public string PastDay
		{
			get { return _settingValues[(int)ESetting.PastDay]; }
			set { _settingValues[(int)ESetting.PastDay] = value; }
		}

		public string CmStartH
		{
			get { return _settingValues[(int)ESetting.CmStartH]; }
			set { _settingValues[(int)ESetting.CmStartH] = value; }
		}
		public string CmStartM
		{
			get { return _settingValues[(int)ESetting.CmStartM]; }
			set { _settingValues[(int)ESetting.CmStartM] = value; }
		}
		public string isFileSet
		{
			get { return _settingValues[(int)ESetting.isFileSet]; }
			set { _settingValues[(int)ESetting.isFileSet] = value; }
		}
		public string FileSetS
		{
			get { return _settingValues[(int)ESetting.FileSetS]; }
			set { _settingValues[(int)ESetting.FileSetS] = value; }
		}

		/// <summary>
		/// Property order here is irrelevant; the ESetting index alone picks the slot.
		/// </summary>
		public string DataNewPath
		{
			get { return _settingValues[(int)ESetting.DataNewPath]; }
			set { _settingValues[(int)ESetting.DataNewPath] = value; }
		}

		public string BatPath
		{
			get { return _settingValues[(int)ESetting.BatPath]; }
			set { _settingValues[(int)ESetting.BatPath] = value; }
		}

		public string FileVer
		{
			get { return _settingValues[(int)ESetting.FileVer]; }
			set { _settingValues[(int)ESetting.FileVer] = value; }
		}

		public string OldDataPath
		{
			get { return _settingValues[(int)ESetting.OldDataPath]; }
			set { _settingValues[(int)ESetting.OldDataPath] = value; }
		}

		public string iskDataReD
		{
			get { return _settingValues[(int)ESetting.iskDataReD]; }
			set { _settingValues[(int)ESetting.iskDataReD] = value; }
		}

		public string UFileSize
		{
			get { return _settingValues[(int)ESetting.UFileSize]; }
			set { _settingValues[(int)ESetting.UFileSize] = value; }
		}

		/// <summary>
		/// Relies on every name still existing in _config, which the constructor ensured.
		/// </summary>
		public void Save()
		{
			string name;
			string value;

			for (int i = 0; i < _settingNames.GetLength(0); i++)
			{
				name = _settingNames[i];
				value = _settingValues[i];

				// The ordinal string comparison skips unchanged keys, so they are left as they are
				// in the section.
				if (value != _config.AppSettings.Settings[name].Value)
				{
					// The key is removed and re-added to replace its value.
					_config.AppSettings.Settings.Remove(name);
					_config.AppSettings.Settings.Add(name, value);
				}
			}

			// Full mode writes all configuration properties, not only the modified ones.
			_config.Save(ConfigurationSaveMode.Full);
		}

		private void CheckSettingsExistance()
		{
			bool added = false; //Set to true when a missing setting is added, so the config gets saved

			foreach (var str in _settingNames)
			{
				// The AppSettings indexer returns null for a key that is not present.
				if (_config.AppSettings.Settings[str] == null)
				{
					// "0" lets the later Int32.Parse succeed and yield Fixed; an empty string
					// would make it throw FormatException.
					if (str == "FileNameType")
						_config.AppSettings.Settings.Add(str, "0");
					else
						_config.AppSettings.Settings.Add(str, string.Empty);

					added = true;
				}
			}

			// Writes only when a key was added, so a complete config is not rewritten at every
			// start.
			if (added)
				_config.Save(ConfigurationSaveMode.Full);
		}

		/// <summary>
		/// Copies each config value through its property setter into _settingValues.
		/// </summary>
		private void GetSettingsValues()
		{
			Url = _config.AppSettings.Settings["Url"].Value;
			Passcode = _config.AppSettings.Settings["Passcode"].Value;
			uploadFolder = _config.AppSettings.Settings["uploadFolder"].Value;
			Folder = _config.AppSettings.Settings["Folder"].Value;
			FileExt = _config.AppSettings.Settings["FileExt"].Value;
			// The value makes a round trip through Int32.Parse and back to text, so a stored "02"
			// is cached as "2". Non-numeric text throws from the constructor.
			FileNameType = (EFileNameType)Int32.Parse(_config.AppSettings.Settings["FileNameType"].Value);
			FileNameFixed = _config.AppSettings.Settings["FileNameFixed"].Value;
			FileNameStart = _config.AppSettings.Settings["FileNameStart"].Value;
			FileNameEnd = _config.AppSettings.Settings["FileNameEnd"].Value;
			FileMd5Code = _config.AppSettings.Settings["FileMd5Code"].Value;
			FileMulMd5Code = _config.AppSettings.Settings["FileMulMd5Code"].Value;
			FileNameAutoYearFormat = _config.AppSettings.Settings["FileNameAutoYearFormat"].Value;
			IsSendPast = _config.AppSettings.Settings["IsSendPast"].Value;
			PastDay = _config.AppSettings.Settings["PastDay"].Value;
			CmStartH = _config.AppSettings.Settings["CmStartH"].Value;
			CmStartM = _config.AppSettings.Settings["CmStartM"].Value;
			isFileSet = _config.AppSettings.Settings["isFileSet"].Value;
			FileSetS = _config.AppSettings.Settings["FileSetS"].Value;
			BatPath = _config.AppSettings.Settings["BatPath"].Value;
			FileVer = _config.AppSettings.Settings["FileVer"].Value;
			OldDataPath = _config.AppSettings.Settings["OldDataPath"].Value;
			DataNewPath = _config.AppSettings.Settings["DataNewPath"].Value;
			iskDataReD = _config.AppSettings.Settings["iskDataReD"].Value;
			UFileSize = _config.AppSettings.Settings["UFileSize"].Value;

		}
	}
}
