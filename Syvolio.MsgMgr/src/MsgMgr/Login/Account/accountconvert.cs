/*
 * Provides two one-way WPF value converters that split the text of value.ToString() at '#': one
 * returns the part before the first '#', the other the part after the last '#'. Both return an
 * empty string when splitting throws, including on a null value.
 */
namespace Syvolio.MsgMgr.Login.Account
{
	using System;
	using System.Windows.Data;
	using System.Globalization;
	
	public class AccountLeftConvert : IValueConverter
	{
		public static AccountLeftConvert Instance = new AccountLeftConvert();
		
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string chLeft = "";
			
			try
			{
				string loginInfo = value.ToString();
				// Without a '#', pos is -1 and Substring throws, so the result stays empty;
				// "a#b#c" gives "a".
				int pos = loginInfo.IndexOf('#');
				chLeft = loginInfo.Substring(0, pos);
			}
			catch
			{
			}
			
			return chLeft;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	public class AccountRightConvert : IValueConverter
	{
		public static AccountRightConvert Instance = new AccountRightConvert();
		
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string chRight = "";
			
			try
			{
				string loginInfo = value.ToString();
				// Without a '#', pos + 1 is 0 and the whole string is returned; "a#b#c" gives "c".
				int pos = loginInfo.LastIndexOf('#');
				chRight = loginInfo.Substring(pos + 1);
			}
			catch
			{
			}
			
			return chRight;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}
