using System;

namespace F3101SetiUploadDll
{
	/// <summary>
	/// Recorre el html caracter a caracter. ParseHTML lee las etiquetas con estos metodos y guarda
	/// sus atributos en esta misma lista. Leer mas alla del final da '&gt;', asi una etiqueta
	/// cortada por el final de la pagina se cierra y el parseo termina.
	/// </summary>
	public class Parse : AttributeList
	{
		protected string m_source = "";
		protected int m_idx;
		protected string m_tag;

		public string ParseName;
		public string ParseValue;
		public char ParseDelim;

		/// <summary>
		/// El html a leer. Al asignarlo la lectura vuelve al principio.
		/// </summary>
		public string Source
		{
			get { return m_source; }
			set
			{
				m_source = value == null ? "" : value;
				m_idx = 0;
			}
		}

		public bool Eof()
		{
			return m_idx >= m_source.Length;
		}

		public void Advance()
		{
			m_idx++;
		}

		public char GetCurrentChar()
		{
			return GetCurrentChar(0);
		}

		public char GetCurrentChar(int peek)
		{
			if (m_idx + peek < m_source.Length)
				return m_source[m_idx + peek];
			return '>';
		}

		/// <summary>
		/// Devuelve el caracter actual y avanza al siguiente.
		/// </summary>
		public char AdvanceCurrentChar()
		{
			char c = GetCurrentChar();
			Advance();
			return c;
		}

		public static bool IsWhiteSpace(char ch)
		{
			return ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n';
		}

		public void EatWhiteSpace()
		{
			while (!Eof() && IsWhiteSpace(GetCurrentChar()))
				Advance();
		}

		/// <summary>
		/// Lee el nombre tal como esta en la pagina. Si no le sigue '=' el atributo no tiene valor
		/// y ParseValue queda en null.
		/// </summary>
		public void ParseAttributeName()
		{
			EatWhiteSpace();
			while (!Eof() && !IsWhiteSpace(GetCurrentChar()) && GetCurrentChar() != '=' && GetCurrentChar() != '>')
			{
				ParseName += GetCurrentChar();
				Advance();
			}
			EatWhiteSpace();
			if (GetCurrentChar() != '=')
				ParseValue = null;
		}

		/// <summary>
		/// Un valor entre comillas simples o dobles guarda la comilla en ParseDelim; uno sin
		/// comillas llega hasta el primer espacio o '&gt;'.
		/// </summary>
		public void ParseAttributeValue()
		{
			if (GetCurrentChar() != '=')
				return;
			Advance();
			EatWhiteSpace();
			if (GetCurrentChar() == '\'' || GetCurrentChar() == '"')
			{
				ParseDelim = GetCurrentChar();
				Advance();
				while (!Eof() && GetCurrentChar() != ParseDelim)
				{
					ParseValue += GetCurrentChar();
					Advance();
				}
				Advance();
			}
			else
			{
				while (!Eof() && !IsWhiteSpace(GetCurrentChar()) && GetCurrentChar() != '>')
				{
					ParseValue += GetCurrentChar();
					Advance();
				}
			}
			EatWhiteSpace();
		}

		public void AddAttribute()
		{
			Add(new Attribute(ParseName, ParseValue, ParseDelim));
		}
	}
}
