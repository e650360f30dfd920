using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyInkBlob : Enemy {

	public Vector2 patrolDistance = new Vector2(4f, 5f);
	public float patrolTime = 6f;
	public Vector3 originalPosition;
	public bool clockwise;
	public bool derp;
	public bool colorBuddyIntimidator; // hack - intimidators tied to "puzzle" attribute so easier than making a new class
	public TextAsset easterEgg;
	
	private float _offset;
	private float _patrolRadiusSqr;
	
	private List<WireDrawing> _wires; // can use this to figure out if player has cut any wires nearby
	
	private PuzzleControllerLevel3Middle _puzzleController; // will report in if we're a color buddy intimidator

	private ParticleSystem _ink;
	
	private float _localTime;

	protected override void Start() {
		base.Start();
		health = 12f;
		originalPosition = transform.position;
		targetPosition = originalPosition;

		if(derp) {
			GetComponentInChildren<Animator>().SetTrigger("Derp");
		}
		
		_offset = UnityEngine.Random.Range(0f, patrolTime);
		_wires = new List<WireDrawing>();
		Messenger.instance.Subscribe("wire", OnWireMessage);
		if(patrolDistance.x > patrolDistance.y) {
			_patrolRadiusSqr = patrolDistance.x * patrolDistance.x;
		}
		else {
			_patrolRadiusSqr = patrolDistance.y * patrolDistance.y;
		}
		
		_puzzleController = FindObjectOfType(typeof(PuzzleControllerLevel3Middle)) as PuzzleControllerLevel3Middle;

		_ink = GetComponentInChildren<ParticleSystem>();
	}
	
	public override bool Die() {
		GetComponentInChildren<ParticleSystem>().Stop();
		
		if(colorBuddyIntimidator && _puzzleController) {
			_puzzleController.IntimidatorKilled();			
		}
		return base.Die();
	}
	
	public void CheckWires() {
		for(int i = 0; i < _wires.Count; ++i) {
			WireDrawing wire = _wires[i];
			bool hit = false;
			if(wire.wireState != WireState.Crossed) {
				for(int j = 0; j < wire.lines.Count && !hit; ++j) {
					Line line = wire.lines[j];
					for(int k = 1; k < line.abstractPoints.Count; ++k) {
						Vector3 start = line.abstractPoints[k - 1];
						Vector3 end = line.abstractPoints[k];
						Vector3 vector = (end - start).normalized;
						Ray ray = new Ray(start, vector);
						bool intersect = false;
						float distance;
						if(collider.bounds.IntersectRay(ray, out distance)) {
							if(distance <= Vector3.Distance(start, end)) {
								intersect = true;
							}
						}
						else {
							if(collider.bounds.Contains(start)) {
								intersect = true;
							}
						}
						if(intersect) {
							hit = true;
							wire.wireState = WireState.Crossed;
							animator.SetTrigger("Wire");
							break;
						}
					}
				}
			}
		}
	}
	
	public void OnWireMessage(Message message) {
		WireDrawing wire = message.sender as WireDrawing; // sender SHOULD be the wire that referenced us, to avoid possible conflicts
		if(message.message == "complete") {
			if(wire.bounds.SqrDistance(originalPosition) <= _patrolRadiusSqr) { // use patrol area for radial estimate
				_wires.Add(wire);
			}
		}
		else if(message.message == "destroyed") {
			_wires.Remove(wire);
		}
	}
	
	public override void DeathComplete() {
		if(easterEgg) {
			GameScreen.instance.GiveSecretStickman(easterEgg);
		}
		base.DeathComplete();
	}
	
	private void OnDestroy() {
		if(Messenger.instance) {
			Messenger.instance.Unsubscribe("wire", OnWireMessage);
		}
	}
	
	protected override void OnThaw() {
		base.OnThaw();
	}
	
	protected override void Update() {
		base.Update();
		if(currentAction == CreatureAction.Frozen) {
			return;
		}
		_localTime += Time.deltaTime;
		
		float t = ((_localTime + _offset) % patrolTime) / patrolTime;
		if(clockwise) {
			t = 1f - t;
		}
		
		float angle = Mathf.Lerp(0f, CMath.PI2, t);
		float x = (patrolDistance.x * Mathf.Cos(angle)) + originalPosition.x;
		float z = (patrolDistance.y * Mathf.Sin(angle)) + originalPosition.z;
		Vector3 nextPosition = new Vector3(x, originalPosition.y, z);
		Vector3 lookPosition = transform.position - nextPosition;
		transform.position = nextPosition;
		if(attackTrigger) {
			int angleOffset = clockwise == false ? 120 : 60;
			if(patrolDistance.x > (patrolDistance.y * 2)) {
				angleOffset = 90;
			}
			attackTrigger.transform.localRotation = Quaternion.LookRotation(lookPosition, Vector3.up) * Quaternion.Euler(0f, angleOffset, 0f);
		}
		
		CheckWires();
		
#if UNITY_EDITOR
		if(Input.GetKeyDown("k")) {
			Hurt(4f);
		}
#endif
	}
}
