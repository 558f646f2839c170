/*
 * Stand-in for the Unity engine: the attributes the scripts carry.
 */
namespace UnityEngine
{
	public class SerializeField : System.Attribute
	{
	}

	public class HideInInspector : System.Attribute
	{
	}

	public class ExecuteInEditMode : System.Attribute
	{
	}

	public class RangeAttribute : System.Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class RequireComponent : System.Attribute
	{
		public System.Type[] types;

		public RequireComponent(params System.Type[] types)
		{
			this.types = types;
		}
	}
}
