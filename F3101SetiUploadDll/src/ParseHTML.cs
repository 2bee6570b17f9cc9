/*
 * Tokenizes HTML one step at a time on top of the Parse base class. Parse returns ordinary
 * characters one by one, or consumes a whole tag, stores its name in m_tag and its attributes in
 * this object, and returns '\0'. After a '\0', GetTag gives cloned attributes that outlive the
 * next ParseTag, which clears them, and BuildTag rebuilds the tag text.
 */
using System;

namespace F3101SetiUploadDll
{
	public class ParseHTML : Parse
	{

		public AttributeList GetTag()
		{
			AttributeList a = new AttributeList();
			a.Name = m_tag;
			
			foreach(Attribute olist in List) 
				a.Add((Attribute)olist.Clone() ); 
							
			return a;
		}
		
		public string BuildTag()
		{
			string s = "<";

			s += m_tag;
			for(int i=0;this[i]!=null;i++) 
			{
				s += " ";            
				
				if (this[i].Value == null) 
				{
					if (this[i].Delim!='\x0')
						s += this[i].Delim;
					s += this[i].Name;
					if (this[i].Delim!='\x0')
						s += this[i].Delim;
				}
				else 
				{
					// With Name href, Value a.htm and a double-quote Delim this adds href="a.htm";
					// a '\0' Delim writes the value unquoted.
					s += this[i].Name;
					if (this[i].Value != null) 
					{
						s +="=";
						if (this[i].Delim!='\0') 
							s += this[i].Delim;
						s += this[i].Value;
						if (this[i].Delim != '\0') 
							s += this[i].Delim;
					}
				}
			}
			s += ">";
			return s;
		}

		protected void ParseTag()
		{
			m_tag ="";
			Clear();

			
			/* check <!-- */
			if (GetCurrentChar()=='!' && GetCurrentChar(1) == '-' && GetCurrentChar(2) == '-') 
			{
				while (!Eof()) 
				{
					if (GetCurrentChar() == '-' && GetCurrentChar(1) == '-' && GetCurrentChar(2) == '>') break;
					if (GetCurrentChar() != '\r') m_tag += GetCurrentChar();
					Advance();
				}
				// For "<!-- x -->" the loop collects "!-- x " and this adds "--", giving "!-- x
				// --"; the three Advance calls then skip "-->".
				m_tag += "--";
				Advance();  /* -        */
				Advance();  /* -        */
                Advance();  /* >        */
				ParseDelim='\0';
			}
			else 
			{
				//get tag name
				while (!Eof() && !IsWhiteSpace(GetCurrentChar()) && GetCurrentChar()!='>') 
				{
					m_tag += GetCurrentChar();
					Advance();
				}
				
				EatWhiteSpace();
				while (GetCurrentChar()!='>') 
				{
					ParseName="";
					ParseValue="";
					ParseDelim='\0';
					ParseAttributeName();
					if (GetCurrentChar()=='>') 
					{
						AddAttribute();
						break;
					}
					ParseAttributeValue();
					AddAttribute();
				}
				Advance();
			}
		}
		
		public char Parse()
		{
			if (GetCurrentChar()=='<') 
			{
				Advance();
				char c = char.ToUpper(GetCurrentChar());
				
				if ((c>='A' && c<='Z') || c=='!' || c=='/') 
				{
					ParseTag();
					return '\0';
				} 
				return AdvanceCurrentChar();
			} 
			else  
				return AdvanceCurrentChar();
			
		}
	}
}
