using System;

namespace Brarito.Nant.Tasks
{
	public class ServiceType
	{
		public string ClassName;
		public string Assembly;
		public string Version;
		public string PublicKeyToken;
		public string Culture = "neutral";

		/// <summary>
		/// Splits an assembly-qualified type string on commas. Fewer than two parts throws
		/// IndexOutOfRange.
		/// </summary>
		public ServiceType(string type)
		{
			string[] values = type.Split(new char[]{','});
			
			ClassName = values[0].Trim();
			Assembly = values[1].Trim();
			// The third part is the version, the fourth the culture and the fifth the token; each
			// is read only when the string has it.
			if(values.Length > 2)
			{
				// The parts lose their leading spaces and any "Version=", "Culture=" or
				// "PublicKeyToken=" label, since ToString writes those labels itself.
				Version = values[2].Substring(values[2].IndexOf('=') + 1).Trim();
			}
			if(values.Length > 3)
			{
				Culture = values[3].Substring(values[3].IndexOf('=') + 1).Trim();
			}
			if(values.Length > 4)
			{
				PublicKeyToken = values[4].Substring(values[4].IndexOf('=') + 1).Trim();
			}
		}

		public override string ToString()
		{
			return string.Format("{0}, {1}, Version={2}, Culture={3}, PublicKeyToken={4}",
				this.ClassName,
				this.Assembly,
				this.Version,
				this.Culture,
				this.PublicKeyToken);
		}




	}
}
