/*
 * Moves the player ball. Each accepted click or tap pushes it up and sideways with spin and caps
 * its speed at 2. FixedUpdate swaps the physics material by the ball's height above the group
 * object, or by IsTanQiu, and IsStar_Tou gives a one-shot launch. The ball wraps sideways between
 * rightVector.x and leftVector.x, briefly turning off the net cloth of the basket on the side it
 * crossed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BallMove :GameControer
{
  
    public float upMove;

    public float rightMove;

    Rigidbody ballRigidBody;
    public Vector2 rightVector;
    public Vector2 leftVector;

    bool IsPass;

    public bool IsLeftRightMove=true;
    bool IsMaxY=true;

    public float totque_float;

    //Unity自带的碰撞材料
    private PhysicMaterial BallPhysicsMaterisl;

    private PhysicMaterial colder_ballPhysicMaterisl;

    private PhysicMaterial starballPhysicMaterisl;
    //父类游戏对象
    GameObject group_Game;
    //距离
    float group_distans;
    GameObject right_gameObj;

    GameObject left_gameObj;

    AudioChipMessage _audioChip;
    void Start()
    {
       ballRigidBody =GetComponent<Rigidbody>();
        // Start freezes only X. FixedUpdate later replaces the whole set with FreezePositionZ, and
        // the launch replaces it with FreezeRotation, because assigning constraints overwrites
        // every flag.
        ballRigidBody.constraints = RigidbodyConstraints.FreezePositionX;
        BallPhysicsMaterisl = Resources.Load<PhysicMaterial>("Physics/Game_Physics");
        colder_ballPhysicMaterisl = Resources.Load<PhysicMaterial>("Physics/Colder_Physics");
        starballPhysicMaterisl = Resources.Load<PhysicMaterial>("Physics/Star_Physics");
        group_Game = GameObject.Find("group");

        transform.localPosition =new Vector3(0, 2f, 0);

        right_gameObj =GameObject.Find("BasketRight");
        left_gameObj = GameObject.Find("BasketLeft");

        _audioChip = Audio_game.GetComponent<AudioChipMessage>();

        // The saved input count is loaded once here and written back on every accepted tap.
        Double_InputNum = PlayerPrefs.GetInt(Double_InputKey);

    }

    //----------FixedUpdate方法----------
    private void FixedUpdate()
    {


        if (Input.GetMouseButtonDown(0))


        {
           
        }

        if (group_Game !=null &&!Is_overPhysic)
        {
            if (!IsTanQiu)
            {
                ballRigidBody.constraints = RigidbodyConstraints.FreezePositionZ;
                group_distans = transform.position.y - group_Game.transform.position.y;
                // Example: a ball at y 7 over a group at y 1 gives 6, so the colder material is
                // used. Under 5 units, the normal game material returns.
                if (group_distans >= 5f)
                {

                    gameObject.GetComponent<SphereCollider>().sharedMaterial = colder_ballPhysicMaterisl;
                }
                else
                {

                    gameObject.GetComponent<SphereCollider>().sharedMaterial = BallPhysicsMaterisl;
                }
            }
            else
            {
                gameObject.GetComponent<SphereCollider>().sharedMaterial = starballPhysicMaterisl;
            }
          

        }
        
             


    }

   

    void Update()
    {

      


        
        // Only rotation about z is kept, so torque spin shows while tilts from collisions are
        // cleared every frame.
        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
        if (IsStar_Tou)
        {
            //霸体进入游戏音效
            _audioChip.audioPlayer("whistle", Audio_game.GetComponent<AudioSource>());
            //不能进入彩蛋
            IsTanQiu = false;
            // Runs once per IsStar_Tou, which is cleared right after. The Vector2 force widens to
            // a Vector3 with z 0.
            ballRigidBody.AddForce(new Vector2(rightMove, upMove));
            ballRigidBody.constraints = RigidbodyConstraints.FreezeRotation;
            IsStar_Tou = false;
            Is_AudioPlay = false;
        }      

        // IsMaxY is refreshed at the end of Update, so a ball that crosses local y 15 stops taking
        // taps from the next frame on.
        if (IsMaxY&&!IsStar_Tou)
        {
            if (Input.GetMouseButtonDown(0))
            {
                {
                    // A mouse click has no touch: its pointer id is -1.
                    if (EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
                    {
                        //点击屏幕时候，射线返回
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        RaycastHit hit;
                        // When the pointer is over UI, the tap counts only if the ray hits
                        // something tagged fen or hits nothing. The return skips the rest of this
                        // Update, including the wrap and height checks.
                        if (Physics.Raycast(ray, out hit))
                        {
                            Debug.Log(hit.collider.tag + "==========" + hit.collider.name);
                            if (hit.collider.tag != "fen")
                            {
                                return;

                            }


                        }
                    }

                  
                }
                //是否通过下一个阶段执行彩蛋
                IsTanQiu = false;
                _audioChip.audioPlayer("click", Audio_game.GetComponent<AudioSource>());

   
                Double_InputNum++;
                PlayerPrefs.SetInt(Double_InputKey, Double_InputNum);
                // The trail effect shows only while doubleHitNum is 1 or less, and EffectFase
                // hides it after one second.
                if (doubleHitNum <= 1)
                {

                    getChildGame(transform, "Eff_TuoWei_1").SetActive(true);
                    Invoke("EffectFase", 1f);
                }
              

                if (IsLeftRightMove)
                {

                    ballRigidBody.AddForce(new Vector3(rightMove, upMove, 0));
                    ballRigidBody.AddTorque(0, 0, -totque_float, ForceMode.Force);
                    // AddForce in its default mode takes effect at the next physics step, so this
                    // clamp acts on the velocity before the new push. Example: (3, 4), of length
                    // 5, becomes (1.2, 1.6).
                    if (ballRigidBody.velocity.magnitude >= 2f)
                    {
                        ballRigidBody.velocity = ballRigidBody.velocity.normalized * 2f;
                    }

                }
                else
                {
                    ballRigidBody.AddForce(new Vector3(-rightMove, upMove, 0));
                    ballRigidBody.AddTorque(0, 0, totque_float, ForceMode.Force);
                    if (ballRigidBody.velocity.magnitude >= 2f)
                    {
                        ballRigidBody.velocity = ballRigidBody.velocity.normalized * 2f;
                    }

                }


            }
           

        }

        IsBallPosRight();

        if (transform.localPosition.y>=15f)
        {

            IsMaxY = false;


        }

        else
        {
            IsMaxY = true;
        }

      





    }
    public void EffectFase()
    {

        getChildGame(transform, "Eff_TuoWei_1").SetActive(false);

    }
    public void IsBallPosRight()
    {
        // Crossing rightVector.x puts the ball at leftVector.x, and crossing leftVector.x puts it
        // at rightVector.x, keeping y and z. The net cloth on the crossed side stays off for 0.1
        // seconds around the jump.
        if (transform.position.x>rightVector.x)
        {
            IsPass = true;
            if (IsPass)
            {
                Cloth right_Cloth = right_gameObj.transform.Find("BaskeNet/Plane").GetComponent<Cloth>();
                right_Cloth.enabled = false;
                transform.position = new Vector3(leftVector.x, transform.position.y, transform.position.z);
                StartCoroutine(clothEnable(right_Cloth));
                IsPass = false;
            }
            
        }
       else if (transform.position.x < leftVector.x)
        {
            IsPass = true;
            if (IsPass)
            {
                Cloth left_Cloth = left_gameObj.transform.Find("BaskeNet/Plane").GetComponent<Cloth>();
                left_Cloth.enabled = false;
                transform.position = new Vector3(rightVector.x, transform.position.y, transform.position.z);
                StartCoroutine(clothEnable(left_Cloth));
                IsPass = false;
            }

          
        }



    }


    public IEnumerator clothEnable(Cloth cloth)
    {
        yield return new WaitForSeconds(0.1f);
        cloth.enabled = true;
    }
}
