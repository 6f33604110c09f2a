using UnityEngine;

/// <summary>
/// Lazy singleton: returns the scene instance, or creates a hidden holder object if none exists.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour
	where T : Component
{
	private static T _instance;
	
	
	public static T Instance
	{
		get
		{
			if(_instance== null)
			{
				
				_instance = FindObjectOfType(typeof(T)) as T;
				if(_instance == null)
				{
		
					var holder = new GameObject();
					// The created holder is hidden and not saved with the scene.
					holder.hideFlags= HideFlags.HideAndDontSave;
					
					_instance = holder.AddComponent(typeof(T)) as T;
					

				}
				
			}
			
			
			return _instance;
		}
	}
	
	
	
	/// <summary>
	/// Awake this instance.
	/// It will make sure that Dont Destroy On Load is done
	/// </summary>
	public virtual void Awake()
	{
		
		
		// Runs before the duplicate check, so even a copy about to be destroyed is marked to
		// survive loads.
		DontDestroyOnLoad(gameObject);
		
		
		// If in awake there is no instance so we asign it.
		
		// If in awake there is instance we destroy that one		
		
		if(_instance == null)
		{
			
			_instance = this as T;
			
		}
		else
		{
			// A second instance destroys its whole GameObject, not just this component.
			Destroy(gameObject);
		}
		
	}
}
