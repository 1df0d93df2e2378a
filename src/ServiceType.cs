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
			
			ClassName = values[0];
			Assembly = values[1];
			// With more than two parts, the fifth one is read as the token. That means exactly
			// three or four parts throws.
			if(values.Length > 2)
			{
				// The parts keep their leading spaces and any "Version=" prefix, so ToString can
				// repeat those labels.
				Version = values[2];
				PublicKeyToken = values[4];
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
