using System;


namespace F3101SetiUploadDll
{
	public static class EnumHelper
	{
		
		/// <summary>
		/// Convierte un array de enumerador a un array de enteros.
		/// </summary>
		public static int[] ToIntArray<T>(T[] value) {
		    // Convert.ToInt32 uses the enum's underlying value. It throws OverflowException when
		    // that value lies outside the int range.
		    int[] result = new int[value.Length];
		    for (int i = 0; i < value.Length; i++)
			result[i] = Convert.ToInt32(value[i]);
		    return result;
		}
		
		
		/// <summary>
		/// Convierte un array de enteros a un array de enumerador.
		/// </summary>
		public static T[] FromIntArray<T>(int[] value) {
		    // Enum.ToObject accepts integers that T does not define, so unlike Parse nothing here
		    // rejects them.
		    T[] result = new T[value.Length];
		    for (int i = 0; i < value.Length; i++)
			result[i] = (T)Enum.ToObject(typeof(T), value[i]);
		    return result;
		}

		

		/// <summary>
		/// Converts a string to a value of the enum. The string may hold
		/// the name of the value or its integer representation.
		/// </summary>
		/// <typeparam name="T">Type of the enum.</typeparam>
		/// <param name="value">Name or integer value to be converted.</param>
		/// <param name="defaultValue">Value returned when no match is defined.</param>
		/// <returns>
		/// The matching enum value, or defaultValue if value is not defined.
		/// </returns>
		internal static T Parse<T>(string value, T defaultValue)
		{
		    // The name match is case sensitive. "OK" matches by name, while "0" fails here and is
		    // retried below as an integer.
		    if (Enum.IsDefined(typeof(T), value))
			return (T)Enum.Parse(typeof(T), value);
		    int intValue;
		    if (int.TryParse(value, out intValue))
		    {
			// The integer must be a defined value of T, otherwise defaultValue is returned.
			if (Enum.IsDefined(typeof(T), intValue))
			    return (T)Enum.ToObject(typeof(T), intValue);
		    }
		    return defaultValue;
		    
		}
	}
}
