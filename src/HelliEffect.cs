using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour 
{
	public List<Component>components;
	// Use this for initialization
	void Start () 
	{
		components =new List<Component>();
		// All components except this one are captured, including the Transform.
		foreach(Component c in GetComponents<Component>())
		{
			if(c!=this)
				components.Add(c);
		
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown("return"))
		{

						foreach(Component co in components)
			{
						if (co.GetType () == typeof(Transform))
			
								Debug.Log ("Transform is here");
			
						else if (co is MonoBehaviour)
						{
				    		
				    	// Each captured script is switched off; other components are left on.
				    	MonoBehaviour script = (MonoBehaviour)co;
				     	script.enabled = false;
							Debug.Log(script.name);
						}
		    }
		}
	}
}
