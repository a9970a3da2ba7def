/*
 * Moves the camera either by following a target or, while MenuManager.zoom is set, only by touch
 * and mouse input, then clamps its x between the objects named Start and flag. Both are looked up
 * by name every frame, and the clamp needs both to exist. Awake also restores normal time scale.
 */
using UnityEngine;


public class CameraController1 : MonoBehaviour
{
    public static CameraController1 Instance;

    public Transform _Target;
    private Transform _Transform;

    public GameObject startposition, finishposition;


    public Vector3 _PositionOffset;
    public Vector3 _RotationOffset;

    public float _PositionLerpMod = 1f;
    public float _RotationLerpMod = 1f;



    void Awake()
    {
        Time.timeScale = 1f;
        Instance = this;
        _Transform = transform;
    }   
    




    void LateUpdate()
    {
        finishposition = GameObject.Find("flag");
        startposition = GameObject.Find("Start");

        if (!_Target)
            return;
        // In zoom mode the follow step is skipped, so the camera stays where input last moved it.
        if (MenuManager.zoom == true)
        {
         
        }
        else
        {
            _Transform.position = Vector3.Lerp(transform.position, _Target.position + _PositionOffset, _PositionLerpMod);

            Quaternion _Rotation = Quaternion.LookRotation(_Target.position + _RotationOffset - _Transform.position);
            _Transform.rotation = Quaternion.Slerp(_Transform.rotation, _Rotation, _RotationLerpMod);
        }

        if (Input.touchCount > 0)
        {

                if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                
                Vector2 LeftRightPress = Input.GetTouch(0).position;

                // A moving touch on the right half pans right at 50 units per second and the left
                // half pans left; a touch exactly on the centre line does nothing.
                if (LeftRightPress.x > Screen.width / 2d)
                {

                        transform.Translate(Time.deltaTime * 50, 0, 0);
                    
                }
                else if (LeftRightPress.x < Screen.width / 2d)
                {
                      
                        transform.Translate(Time.deltaTime * -50, 0, 0);
                    }
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
          

                // Runs only on the press frame, so at 60 frames per second it nudges about 1.67
                // units.
                transform.Translate(Time.deltaTime * 100, 0, 0);
            
        }

        if (transform.position.x >= finishposition.transform.position.x)
        {
            transform.position = new Vector3(finishposition.transform.position.x, transform.position.y,transform.position.z);
        }
        if (transform.position.x <= startposition.transform.position.x)
        {
            transform.position = new Vector3(startposition.transform.position.x, transform.position.y, transform.position.z);
        }

        // Zeroing the angles discards the look rotation from the follow step, so the camera always
        // ends the frame unrotated.
        transform.eulerAngles = new Vector3(0, 0, 0);
    }
}
