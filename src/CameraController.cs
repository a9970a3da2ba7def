/*
 * Keeps the camera trailing a target after other updates, moving toward target plus one offset and
 * turning to look at target plus a second offset.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public static CameraController Instance;

	public Transform _Target;
	private Transform _Transform;

	public Vector3 _PositionOffset;
	public Vector3 _RotationOffset;

	public float _PositionLerpMod = 1f;
    public float _RotationLerpMod = 1f;
 


    void Awake()
	{
		Instance = this;
		_Transform = transform;
	}

	void LateUpdate()
	{
		if (!_Target)
			return;

		// With the default mod of 1 the camera snaps onto the goal; 0.1 closes a tenth of the
		// remaining gap each frame.
		_Transform.position = Vector3.Lerp(transform.position, _Target.position + _PositionOffset, _PositionLerpMod);   
      

            Quaternion _Rotation = Quaternion.LookRotation(_Target.position + _RotationOffset - _Transform.position);
			_Transform.rotation = Quaternion.Slerp(_Transform.rotation, _Rotation, _RotationLerpMod);

    }
}
