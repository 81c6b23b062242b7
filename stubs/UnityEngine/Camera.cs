// Stand-in for UnityEngine.Camera (Unity engine): a plain orthographic mapping (rotation of the camera ignored except for rays).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Object o in World.findObjects(typeof(Camera), false))
				{
					Camera c = (Camera)o;
					if (c.m_enabled && c.gameObject.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		public float orthographicSize { get; set; } = 5f;
		public float aspect => (float)Screen.width / Screen.height;

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float h = orthographicSize * 2f, w = h * aspect;
			// The z returned is the world z offset, while Unity gives the distance in front of the
			// camera along its forward axis.
			return new Vector3(d.x / w + 0.5f, d.y / h + 0.5f, d.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = orthographicSize * 2f, w = h * aspect;
			return transform.position + new Vector3((v.x - 0.5f) * w, (v.y - 0.5f) * h, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
		public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 p = ScreenToWorldPoint(new Vector3(s.x, s.y, 0f));
			return new Ray(p, transform.forward);
		}
	}
}
