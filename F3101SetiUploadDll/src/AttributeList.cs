/*
 * Keeps an ordered ArrayList of Attribute objects and is itself an Attribute with empty name and
 * value, so one list can sit inside another. Set updates the first attribute whose name matches
 * case-insensitively, or appends a new one if none matches. The indexers return null past the end
 * instead of throwing, and the name lookup relies on that null to stop.
 */
using System;
using System.Collections;

namespace F3101SetiUploadDll
{
	public class AttributeList : Attribute
    {
		public override Object Clone()
		{
			AttributeList olist = new AttributeList();
			
			for (int i = 0;i<m_list.Count;i++)
				olist.Add((Attribute)this[i].Clone() ); 
			
			return olist;
		}
		
		public AttributeList() : base("","")
		{
			m_list = new ArrayList();
		}

		public void Add(Attribute a)
		{
			m_list.Add(a);
		}
		
		public void Clear()
		{
			m_list.Clear();    
		}
		
		public bool IsEmpty()
		{
			return m_list.Count<=0;    
		}
		
		public void Set(string name,string value) 
		{
			Attribute a=null;

			if (name == null) return;
			if (value == null) value = "";
			
			// Reuses the name indexer, so when names are duplicated only the first match is
			// changed.
			a = this[name];
			if (a == null) 
			{
				a = new Attribute(name,value);
				Add(a);
			}
			else a.Value=value;
		}
		
		public int Count 
		{
			get{return m_list.Count;}
		}
		
		public ArrayList List 
		{
			get{return m_list;}
		}
		
		public Attribute this[int index] 
		{
			get{
                if (index < m_list.Count) return (Attribute)m_list[index]; 
                    return null;

			}
		}
		
		public Attribute this[string index] 
		{
			get {
				for (int i=0;this[i]!=null;i++)
					if (this[i].Name.ToLower().Equals(index.ToLower()))
						return (this[i]);
				return null;
			}
		}
	
		protected ArrayList m_list;     
	}
}
