// Stand-in for Unity's cameras and physics (UnityEngine): orthographic cameras and raycasts along +z.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach(Camera cam in allCameras)
					if(cam.tag == "MainCamera")
						return cam;
				return null;
			}
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cameras = new List<Camera>();
				foreach(GameObject go in Application.SceneObjects(true))
					if(go.GetComponent<Camera>())
						cameras.Add(go.GetComponent<Camera>());
				return cameras.ToArray();
			}
		}

		//Half the view in world units: the height is set, the width follows the rect's pixels
		private Vector2 HalfView()
		{
			float fAspect = rect.width * Screen.width / (rect.height * Screen.height);
			return new Vector2(orthographicSize * fAspect, orthographicSize);
		}

		/// <summary>
		/// The ray always points along +z from the camera's own depth, whatever its rotation,
		/// unlike Unity, where an orthographic ray follows the camera's forward direction and
		/// starts at the near plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector2 half = HalfView();
			float fX = (position.x / Screen.width - rect.x) / rect.width;
			float fY = (position.y / Screen.height - rect.y) / rect.height;
			Vector3 eye = transform.position;
			return new Ray(new Vector3(eye.x + (fX * 2 - 1) * half.x, eye.y + (fY * 2 - 1) * half.y, eye.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector2 half = HalfView();
			Vector3 eye = transform.position;
			float fX = ((position.x - eye.x) / half.x + 1) / 2;
			float fY = ((position.y - eye.y) / half.y + 1) / 2;
			return new Vector3((rect.x + fX * rect.width) * Screen.width, (rect.y + fY * rect.height) * Screen.height, position.z - eye.z);
		}
	}

	public abstract class Collider : Component
	{
		//How far in front of the centre a ray along +z at this offset enters, or NaN when it misses
		internal abstract float Entry(float dx, float dy);

		/// <summary>
		/// The ray's direction is ignored and taken as +z, and the collider's rotation and scale
		/// play no part, unlike Unity, which tests the placed shape along any direction.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 centre = transform.position;
			float fDistance = centre.z - Entry(ray.origin.x - centre.x, ray.origin.y - centre.y) - ray.origin.z;
			if(!(fDistance >= 0 && fDistance <= distance))
				return false;
			hit.collider = this;
			hit.distance = fDistance;
			return true;
		}
	}

	//Centred on the transform; a zero size never hits
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override float Entry(float dx, float dy)
		{
			if(Math.Abs(dx) < size.x / 2 && Math.Abs(dy) < size.y / 2)
				return size.z / 2;
			return float.NaN;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Entry(float dx, float dy)
		{
			float fSquare = radius * radius - dx * dx - dy * dy;
			return fSquare > 0 ? (float)Math.Sqrt(fSquare) : float.NaN;
		}
	}

	public static class Physics
	{
		//The nearest hit among the active colliders
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			bool bFound = false;
			foreach(GameObject go in Application.SceneObjects(true))
			{
				foreach(Component c in go.m_Components)
				{
					Collider collider = c as Collider;
					RaycastHit candidate;
					if(!ReferenceEquals(collider, null) && collider.Raycast(ray, out candidate, distance) && (!bFound || candidate.distance < hit.distance))
					{
						hit = candidate;
						bFound = true;
					}
				}
			}
			return bFound;
		}
	}
}
