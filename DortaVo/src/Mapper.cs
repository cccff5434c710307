using System.Linq;
using System.Reflection;


namespace DortaVo
{


	public class Mapper
	{
		/// <summary>
		/// Map a source with a destination based on name and types properties
		/// </summary>
		/// <param name="source">the source object</param>
		/// <param name="dest">the destination object</param>
		public static void SimpleMap(object source, object dest)
		{
			// A null source or dest throws here.
			var typeSource = source.GetType();
			var typeDest = dest.GetType();

			var sourceProperties = typeSource.GetProperties();
			// Only destination properties with a setter can receive values.
			var destProperties = typeDest.GetProperties().Where(info => info.SetMethod != null).ToArray();

			// Name and type must match exactly, so int to int? is skipped. Reference-type values
			// end up shared between the two objects.
			foreach (var propertyInfo in sourceProperties)
				destProperties
					.FirstOrDefault(info =>
						info.Name == propertyInfo.Name &&
						info.PropertyType == propertyInfo.PropertyType
					)?.SetValue(dest, propertyInfo.GetValue(source));
		}
	}
}
