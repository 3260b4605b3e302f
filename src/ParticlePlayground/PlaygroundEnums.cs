/*
 * Declares named option sets for particle playground settings: brush detail, collision physics
 * dimension, color method and source, event broadcast, inheritance and type, transition easing,
 * lerp target, and manipulator property type and transition.
 */
using UnityEngine;


namespace ParticlePlayground {

	public enum BRUSHDETAILC {
		Perfect,
		High,
		Medium,
		Low
	}
	public enum COLLISIONTYPEC {
		Physics3D,
		Physics2D
	}
	public enum COLORMETHOD {
		Lifetime,
		ParticleArray
	}
	public enum COLORSOURCEC {
		Source,
		LifetimeColor,
		LifetimeColors
	}
	public enum EVENTBROADCASTC {
		Target,
		EventListeners,
		Both
	}
	public enum EVENTINHERITANCEC {
		User,
		Particle,
		Source
	}
	public enum EVENTTYPEC {
		Birth,
		Death,
		Collision,
		Time
	}
	public enum INDIVIDUALTRANSITIONTYPEC {
		Inherit,
		Linear,
		EaseIn,
		EaseOut
	}
	public enum LERPTYPEC {
		PositionColor,
		Position,
		Color
	}
	/// <summary>
	/// None comes first, so a field of this type left at its default value holds None.
	/// </summary>
	public enum MANIPULATORPROPERTYTRANSITIONC {
		None,
		Lerp,
		Linear
	}
	public enum MANIPULATORPROPERTYTYPEC {
		None,
		Color,
		Velocity,
		AdditiveVelocity,
		Size,
		Target,
		Death,
		Attractor,
		Gravitational,
		Repellent,
		LifetimeColor,
		Vortex,
		MeshTarget,
		SkinnedMeshTarget,
		Turbulence,
		StateTarget,
		SplineTarget,
		Math
	}

}
