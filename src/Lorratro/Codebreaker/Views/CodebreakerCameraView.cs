/*
 * A Strange view that exposes an inspector-assigned canvas object; its init does nothing.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Lorratro.Codebreaker.Views
{
    public class CodebreakerCameraView : View
    {
		public GameObject canvas;

	    internal void init()
	    {
		    
	    }
    }
}
