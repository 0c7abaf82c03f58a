/*
 * On start, looks up the ParticleEmitter component on the rain object. Both particle objects are
 * assigned in the Inspector.
 */
using UnityEngine;

public class ParticleWorldSpace : MonoBehaviour {
	
	public GameObject particleClouds;
	public GameObject particleRain;
	
	void Start() {
		
		ParticleEmitter particleEmitter = particleRain.GetComponent<ParticleEmitter>();
		
	}
	
}
