/*
 * A mutable name and value pair with an optional delimiter character; Clone copies all three
 * fields into a new instance.
 */
using System;

namespace F3101SetiUploadDll
{
	public class Attribute : ICloneable
	{
		private string m_name;
		private string m_value;
		private char m_delim;

		public Attribute(string name, string value, char delim)
		{
			m_name = name;
			m_value = value;
			m_delim = delim;
		}

		public Attribute() : this("", "", '\0')
		{
		}

		public Attribute(string name, string value) : this(name, value, '\0')
		{
		}

		public char Delim
		{
			get { return m_delim;  }
			set { m_delim = value; }
		}

		public string Name
		{
			get { return m_name;  }
			set { m_name = value; }
		}

		public string Value
		{
			get { return m_value;  }
			set { m_value = value; }
		}

		/// <summary>
		/// The copy shares nothing that can change, because the fields are two immutable strings
		/// and a char.
		/// </summary>
		public virtual object Clone()
		{
			return new Attribute(m_name, m_value, m_delim);
		}
	}
}
