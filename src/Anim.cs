/*
 * Pairs a unit with an animation value; Play has the unit's mUnit play it at the given speed and
 * stores the returned value in totalTime.
 */
using UnityEngine;

namespace com.rg.VeldeTor{
	public class Anim{

		public Unit owner;
		public Cf.Anim animEnum;
		public float totalTime;
		Anim(){
			
		}
		public static Anim Create(Unit _unit, Cf.Anim _animEnum){
			return new Anim{owner = _unit, animEnum = _animEnum};
		}
		public void Play(float _speed = 1){
			totalTime = owner.mUnit.PlayAnim(animEnum, _speed);
		}
	}
}
