/*
 * Drives a side-on player character through a CharacterController. Input methods and number keys
 * only set flags, translation and the equipped weapon. FixedUpdate turns those flags into
 * animations, speed and jumps while grounded, then applies gravity, moves the controller and pins
 * z to 0. Collisions and doAction switch into death, finish or checkpoint states and report to the
 * _gameManager and SoundFX objects by SendMessage. Weapon ownership and the equipped weapon live
 * in PlayerPrefs, and the equipped weapon's collider is enabled only while attacking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ixrotra : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Start overwrites these five after its first moveRight call and the run-clip setup, so
    /// inspector values reach only those two steps.
    /// </summary>
    public float InitializeSpeed = 1;
    public float ForwardSpeed = 1;
    public float AccelerationSpeed = 3;
    public float ClampSpeed = 7;
    public float JumpForce = 2;
    public bool resetWeapon;
    /// <summary>
    /// While falling, every fixed step with vertical velocity below this sends FallingWound to
    /// HealthControl.
    /// </summary>
    public float DeltaFalling = -12;
    private float FallingWound = -0.5f;
    private float varForJumpAdjustment = 1.5f;
    public bool showHitEffect;
    public UnityEngine.Transform theHitEffect;
    private bool isShowHitEffect;
    public bool forPoseFunction;
    /// <summary>
    /// Velocity passed to Move: each grounded step rebuilds it from translation and RunSpeed,
    /// resetting y to 0, while in the air y keeps gaining gravity.
    /// </summary>
    private UnityEngine.Vector3 ForwardDirection = UnityEngine.Vector3.zero;
    private UnityEngine.CharacterController charController;
    private float gravity = 9.81f;
    private float RunSpeed;
    /// <summary>
    /// "I" until the first move, then "R" or "L"; turning happens only when this changes.
    /// </summary>
    private string Direction = "I";
    private UnityEngine.Vector3 LastPosition;
    private bool IxrotraIsDead;
    /// <summary>
    /// Not the same as charController.isGrounded: jumps clear it, and only a hit on a
    /// platform-tagged object sets it again, reapplying the facing rotation.
    /// </summary>
    private bool isGrounded = true;
    private bool isHit;
    private bool isCheckPoint;
    private bool isFinish;
    private bool isDuck;
    private bool isMoveLeft;
    private bool isMoveRight;
    private bool isIdle = true;
    private bool isJump;
    private bool isAttack1;
    private bool isAttack2;
    private int whichAttack = 1;
    private float attackLength1;
    private float attackLength2;
    private float attackTime;
    private bool doDoubleJump;
    /// <summary>
    /// Seconds after a ground jump before jumpFromAir accepts a second jump.
    /// </summary>
    private float doubleJumpTime = 0.5f;
    private float nextJumpTime;
    private UnityEngine.GameObject Axe;
    private UnityEngine.GameObject Hammer;
    private UnityEngine.GameObject MorningStar;
    private UnityEngine.GameObject Pick;
    private UnityEngine.GameObject Sword;
    private UnityEngine.GameObject CurrentWeapon;
    private UnityEngine.GameObject AxeCollider;
    private UnityEngine.GameObject HammerCollider;
    private UnityEngine.GameObject MorningStarCollider;
    private UnityEngine.GameObject PickCollider;
    private UnityEngine.GameObject SwordCollider;
    private UnityEngine.GameObject GameManager;
    private UnityEngine.GameObject SoundFX;
    private UnityEngine.GameObject theCamera;
    private bool alreadyCallSoundFX;
    private float nextAnimTime;
    /// <summary>
    /// Wait shared by the hit, finish and checkpoint timing; whichever state set it last decides
    /// when a pending hit clears.
    /// </summary>
    private float AnimTimeRate = 3;
    private bool goPause;
    private GuiManager theAxe;
    private GuiManager theHammer;
    private GuiManager theMorningstar;
    private GuiManager thePick;
    private GuiManager theSword;
    public static float axePower = 2.5f;
    public static float hammerPower = 5;
    public static float morningstarPower = 7.5f;
    public static float pickPower = 10;
    public static float swordPower = 12.5f;
    /// <summary>
    /// Horizontal input from -1 to 1, moved 0.2 per ios_move call and zeroed on release.
    /// </summary>
    private float translation;

    /// <summary>
    /// Finds each weapon and its collider by full hierarchy path, then hides them all; a path that
    /// does not match leaves that field null.
    /// </summary>
    public void Awake()
    {
        Axe = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/axe02");
        AxeCollider = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/axe02/AxeCollider");
        Hammer = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/hammer01");
        HammerCollider = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/hammer01/HammerCollider");
        MorningStar = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/morningstar01");
        MorningStarCollider = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/morningstar01/MorningstarCollider");
        Pick = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/pick01");
        PickCollider = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/pick01/PickCollider");
        Sword = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/sword1H03");
        SwordCollider = GameObject.Find("Ixrotra/base/spine/spine_up/right_arm/right_foret_arm/right_hand/mount3/sword1H03/SwordCollider");
        DeactivateWeapon(false);
    }

    public void Start()
    {
        alreadyCallSoundFX = false;
        this.GameManager = GameObject.Find("_gameManager");
        // Without both objects, Start returns before the controller, animations, weapon restore
        // and speed overrides are set up.
        if (this.GameManager == null)
        {
            return;
        }
        this.SoundFX = GameObject.Find("SoundFX");
        if (this.SoundFX == null)
        {
            return;
        }
        charController = (UnityEngine.CharacterController)this.GetComponent(typeof(UnityEngine.CharacterController));
        attackTime = Time.time;
        // Attack windows are clip lengths minus 0.2 s.
        attackLength1 = this.animation["1h_attack1"].length - 0.2f;
        attackLength2 = this.animation["2h_attack2"].length - 0.2f;
        // A speed equal to length × k makes a clip last 1/k s, so 1h_attack1 and 2h_attack2 play
        // in 0.5 s and 1h_attack2 in about 0.56 s.
        this.animation["1h_attack1"].speed = this.animation["1h_attack1"].length * 2;
        this.animation["1h_attack2"].speed = this.animation["1h_attack2"].length * 1.8f;
        this.animation["2h_attack2"].speed = this.animation["2h_attack2"].length * 2;
        this.animation["run"].speed = ForwardSpeed / 1.8f;
        // ClampForever holds the last frame of each death clip, and emote5 loops for the finish
        // state.
        this.animation["dead3"].wrapMode = UnityEngine.WrapMode.ClampForever;
        this.animation["dead2"].wrapMode = UnityEngine.WrapMode.ClampForever;
        this.animation["dead1"].wrapMode = UnityEngine.WrapMode.ClampForever;
        this.animation["emote5"].wrapMode = UnityEngine.WrapMode.Loop;
        this.animation["1h_hit"].wrapMode = UnityEngine.WrapMode.Once;
        if (!forPoseFunction)
            moveRight();
        if (resetWeapon)
        {
            // These keys are deleted before activateWeapon reads them, so nothing is restored.
            UnityEngine.PlayerPrefs.DeleteKey("currentWeapon");
            UnityEngine.PlayerPrefs.DeleteKey("weapon1");
            UnityEngine.PlayerPrefs.DeleteKey("weapon2");
            UnityEngine.PlayerPrefs.DeleteKey("weapon3");
            UnityEngine.PlayerPrefs.DeleteKey("weapon4");
            UnityEngine.PlayerPrefs.DeleteKey("weapon5");
        }
        StartCoroutine(activateWeapon());
        // With these values ForwardSpeed climbs 3.1 per second from 2 while RunSpeed is floored at
        // 4, and it reaches the cap of 7 after about 1.6 s; after idle it restarts from 4 and caps
        // in about 1 s.
        InitializeSpeed = 4;
        ForwardSpeed = 2;
        AccelerationSpeed = 3.1f;
        ClampSpeed = 7;
        JumpForce = 2.2f;
        varForJumpAdjustment = 2.3f;
        gravity = 9.8f;
        theCamera = GameObject.FindWithTag("MainCamera");
    }

    /// <summary>
    /// After one second of scaled time, re-equips the saved weapon (1 axe, 2 hammer, 3 morningstar,
    /// 4 pick, 5 sword); a missing key, any other number or an unowned weapon equips nothing.
    /// </summary>
    public IEnumerator activateWeapon()
    {
        yield return new UnityEngine.WaitForSeconds(1);
        if (UnityEngine.PlayerPrefs.HasKey("currentWeapon"))
        {
            var theKey = UnityEngine.PlayerPrefs.GetInt("currentWeapon");
            if (theKey == 1)
                AxeActivate(true);
            else if (theKey == 2)
                HammerActivate(true);
            else if (theKey == 3)
                MorningStarActivate(true);
            else if (theKey == 4)
                PickActivate(true);
            else if (theKey == 5)
                SwordActivate(true);
        }
    }

    /// <summary>
    /// When grounded and alive, the first of idle, left and right runs, then every set attack,
    /// duck, jump, checkpoint, finish and hit state; when airborne, only jump is read, as a double
    /// jump.
    /// </summary>
    public void FixedUpdate()
    {
        if (charController.isGrounded && !IxrotraIsDead)
        {
            if (isIdle)
                idle();
            else if (isMoveLeft)
                moveLeft();
            else if (isMoveRight)
                moveRight();
            // Built after the move call so RunSpeed is current, and before jumpFromGround so the
            // jump adds to y = 0.
            ForwardDirection = new UnityEngine.Vector3(translation * RunSpeed, 0, 0);
            if (isAttack1)
                attack1("Play");
            if (isAttack2)
                attack2("Play");
            if (isDuck)
                duck();
            if (isJump)
                jumpFromGround();
            // Cleared at once, unlike isFinish, whose emote5 crossfade repeats on every grounded
            // step.
            if (isCheckPoint)
            {
                this.animation.Play("emote4");
                isCheckPoint = false;
            }
            if (isFinish)
            {
                this.animation.CrossFade("emote5");
                AnimTimeRate = this.animation["emote5"].length;
            }
            if (isHit)
            {
                doHit();
                // The hit clip replays until AnimTimeRate has passed since nextAnimTime: a 1 s
                // clip gives 0.7 s, so a hit timed from 5.0 clears after 5.7.
                if (Time.time > nextAnimTime + AnimTimeRate)
                {
                    isShowHitEffect = true;
                    HitEffectDisplay();
                    isHit = false;
                    nextAnimTime = Time.time;
                }
            }
        }
        else if (!charController.isGrounded && !IxrotraIsDead)
        {
            if (isJump) jumpFromAir();
        }
        // At a 0.02 s step gravity takes 0.196 per step, so a jump's 5.06 (2.2 × 2.3) is spent in
        // about 26 steps.
        ForwardDirection.y = ForwardDirection.y - (gravity * Time.deltaTime);
        // x already holds translation × RunSpeed and Move scales by RunSpeed again, so at RunSpeed
        // 4 and full input the character moves 16 units per second; y is scaled by RunSpeed too,
        // and ducking stops all motion.
        if (!isDuck) charController.Move(ForwardDirection * (Time.deltaTime * RunSpeed));
        UnityEngine.Vector3 thePosition = charController.transform.position;
        thePosition.z = 0;
        charController.transform.position = thePosition;
        // Sent on every fixed step once dead.
        if (IxrotraIsDead) this.GameManager.SendMessage("GameOverControl", true, UnityEngine.SendMessageOptions.DontRequireReceiver);
        // A grounded step leaves y at minus one step of gravity, well above -2 at normal step
        // sizes, so standing does not trigger this.
        if (ForwardDirection.y < -2 && !IxrotraIsDead) falling();
        // Only the first held number key applies; key 4 equips the sword and key 5 the pick, the
        // reverse of their stored numbers.
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha1))
            AxeActivate(true);
        else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha2))
            HammerActivate(true);
        else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha3))
            MorningStarActivate(true);
        else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha4))
            SwordActivate(true);
        else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha5))
            PickActivate(true);
        else if (UnityEngine.Input.GetKeyUp("escape"))
            StartCoroutine("doPause", true);
    }

    /// <summary>
    /// The checks are independent: DeadPlatform kills with the falling death, movingPlatform
    /// triggers that platform's PlatformMoveUpDown, and FinishPlatform finishes the level.
    /// </summary>
    public void OnControllerColliderHit(UnityEngine.ControllerColliderHit hit)
    {
        string name = hit.gameObject.name;
        if (name == "DeadPlatform") IxrotraIsAlreadyDead("FALLING");
        if (hit.gameObject.tag == "movingPlatform")
        {
            UnityEngine.Debug.Log("MovingPlatform triggered");
            var theP = (PlatformMoveUpDown)hit.gameObject.GetComponent(typeof(PlatformMoveUpDown));
            theP.doSomething();
        }
        if (name == "FinishPlatform")
        {
            IxrotraFinishTheLevel("FINISH");
            this.GameManager.SendMessage("EndGame");
        }
        if (!isGrounded && hit.gameObject.tag == "platform")
        {
            isGrounded = true;
            if (Direction == "R")
                transform.eulerAngles = new UnityEngine.Vector3(0, 90, 0);
            if (Direction == "L")
                transform.eulerAngles = new UnityEngine.Vector3(0, 270, 0);
        }
    }

    /// <summary>
    /// Each pressed call moves translation 0.2 to the right, capped at 1, so five calls reach full
    /// input. Release zeroes it and sets both left and idle, but FixedUpdate checks idle first, so
    /// the character stops.
    /// </summary>
    public void ios_moveRight(bool theData)
    {
        if (theData)
        {
            translation += 0.2f;
            if (translation > 1) translation = 1;
        }
        else translation = 0;
        isMoveRight = theData;
        isMoveLeft = !theData;
        isIdle = !theData;
    }
    /// <summary>
    /// Mirror of ios_moveRight, stepping toward -1.
    /// </summary>
    public void ios_moveLeft(bool theData)
    {
        if (theData)
        {
            translation -= 0.2f;
            if (translation < -1) translation = -1;
        }
        else translation = 0;
        isMoveLeft = theData;
        isMoveRight = !theData;
        isIdle = !theData;
    }
    /// <summary>
    /// These setters only raise flags; FixedUpdate repeats the action on each grounded step until
    /// the flag is set false.
    /// </summary>
    public void ios_duck(bool doDuck) => isDuck = doDuck;
    public void ios_attack1(bool doAttack) => isAttack1 = doAttack;
    public void ios_attack2(bool doAttack) => isAttack2 = doAttack;
    public void ios_jump(bool doJump) => isJump = doJump;
    public void ios_zoom(bool doZoom) { }
    /// <summary>
    /// Turns to yaw 90 only from left or initial facing and disarms the collider. ForwardSpeed then
    /// gains AccelerationSpeed per second, and RunSpeed is that value clamped to
    /// InitializeSpeed..ClampSpeed.
    /// </summary>
    public void moveRight()
    {
        if (Direction == "L" || Direction == "I")
        {
            this.animation.CrossFade("turn");
            transform.eulerAngles = new UnityEngine.Vector3(0, 90, 0);
            Direction = "R";
            LastPosition = transform.position;
        }
        ActivateCurrentWeapon(false);
        this.animation.CrossFade("run");
        ForwardSpeed += AccelerationSpeed * Time.deltaTime;
        RunSpeed = UnityEngine.Mathf.Clamp(ForwardSpeed, InitializeSpeed, ClampSpeed);
    }
    public void moveLeft()
    {
        if (Direction == "R" || Direction == "I")
        {
            this.animation.CrossFade("turn");
            transform.eulerAngles = new UnityEngine.Vector3(0, 270, 0);
            Direction = "L";
            LastPosition = transform.position;
        }
        ActivateCurrentWeapon(false);
        this.animation.CrossFade("run");
        ForwardSpeed += AccelerationSpeed * Time.deltaTime;
        RunSpeed = UnityEngine.Mathf.Clamp(ForwardSpeed, InitializeSpeed, ClampSpeed);
    }
    /// <summary>
    /// ForwardSpeed drops back to its floor but RunSpeed keeps its last value; with translation at
    /// 0 there is no horizontal motion anyway.
    /// </summary>
    public void idle()
    {
        ActivateCurrentWeapon(false);
        this.animation.CrossFade("idle3", 0.2f);
        LastPosition = transform.position;
        ForwardSpeed = InitializeSpeed;
    }
    public void jumpFromGround()
    {
        doDoubleJump = false;
        nextJumpTime = Time.time;
        iosJump();
    }
    public void jumpFromAir()
    {
        // A ground jump at 10.0 s allows one air jump after 10.5 s, and no more until the next
        // ground jump clears doDoubleJump.
        if (!(Time.time <= nextJumpTime + doubleJumpTime) && !doDoubleJump)
        {
            doDoubleJump = true;
            iosJump();
        }
    }
    /// <summary>
    /// Both branches add JumpForce × varForJumpAdjustment to the remaining y, so a second jump
    /// stacks on whatever speed is left.
    /// </summary>
    public void iosJump()
    {
        isGrounded = false;
        this.animation.Play("jump");
        if (!doDoubleJump)
        {
            ForwardDirection.y = ForwardDirection.y + (JumpForce * varForJumpAdjustment);
            UnityEngine.Debug.Log("iosJump-not double jump :" + ForwardDirection.y);
        }
        else if (doDoubleJump)
        {
            ForwardDirection.y = ForwardDirection.y + (JumpForce * varForJumpAdjustment);
            UnityEngine.Debug.Log("iosJump-double jump");
        }
    }
    /// <summary>
    /// Here the second jump adds plain JumpForce; the jumps FixedUpdate makes go through iosJump.
    /// </summary>
    public void jump()
    {
        isGrounded = false;
        this.animation.Play("jump");
        if (!doDoubleJump) ForwardDirection.y = ForwardDirection.y + (JumpForce * varForJumpAdjustment);
        else if (doDoubleJump) ForwardDirection.y = ForwardDirection.y + JumpForce;
    }
    public void duck() => this.animation.Play("action6");

    /// <summary>
    /// "Play" restarts the clip and any other value crossfades into it; attackTime moves only once
    /// a full attack window has passed.
    /// </summary>
    public void attack1(string theData)
    {
        ActivateCurrentWeapon(true);
        if (whichAttack == 1)
        {
            if (theData == "Play")
                this.animation.Play("1h_attack1");
            else
                this.animation.CrossFade("1h_attack1");
            if (Time.time > attackTime + attackLength1)
            {
                whichAttack = 1;
                attackTime = Time.time;
            }
        }
        else if (whichAttack == 2)
        {
            if (theData == "Play")
                this.animation.Play("2h_attack2");
            else
                this.animation.CrossFade("2h_attack2");
            if (Time.time > attackTime + attackLength2)
            {
                whichAttack = 1;
                attackTime = Time.time;
            }
        }
    }
    /// <summary>
    /// The speed is reset here because attackNjump slows the same clip to length × 1, a one-second
    /// play.
    /// </summary>
    public void attack2(string theData)
    {
        ActivateCurrentWeapon(true);
        this.animation["1h_attack2"].speed = this.animation["1h_attack2"].length * 1.8f;
        if (theData == "Play")
            this.animation.Play("1h_attack2");
        else
            this.animation.CrossFade("1h_attack2");
    }
    public void doubleJump() => doDoubleJump = true;
    public void attackNjump()
    {
        ActivateCurrentWeapon(true);
        this.animation["1h_attack2"].speed = this.animation["1h_attack2"].length * 1;
        this.animation.CrossFade("1h_attack2");
    }
    public void BeingHit(bool theData) => isHit = theData;
    public void doHit()
    {
        AnimTimeRate = this.animation["1h_hit"].length - 0.3f;
        this.animation.Play("1h_hit");
    }
    /// <summary>
    /// Called on each step while y is below -2; every step below DeltaFalling sends FallingWound to
    /// HealthControl, so a longer fall sends it more times.
    /// </summary>
    public void falling()
    {
        this.animation.CrossFade("fall");
        if (ForwardDirection.y < DeltaFalling)
        {
            HitEffectDisplay();
            this.GameManager.SendMessage("HealthControl", FallingWound, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// From here FixedUpdate skips all input states but keeps applying gravity.
    /// </summary>
    public void IxrotraIsAlreadyDead(string theData)
    {
        IxrotraIsDead = true;
        doAction(theData);
    }
    public void IxrotraFinishTheLevel(string theData) => doAction(theData);

    /// <summary>
    /// Spawns theHitEffect 4 units up and 0.5 toward negative z when the effect is enabled and a
    /// hit is pending with its flag set; the flag is then consumed.
    /// </summary>
    public void HitEffectDisplay()
    {
        if (showHitEffect)
        {
            if (isHit && isShowHitEffect)
            {
                var theY = transform.position.y + 4;
                var theZ = transform.position.z - 0.5f;
                UnityEngine.Object.Instantiate(theHitEffect, new UnityEngine.Vector3(transform.position.x, theY, theZ), UnityEngine.Quaternion.identity);
            }
            isShowHitEffect = false;
        }
    }
    /// <summary>
    /// alreadyCallSoundFX is shared by FALLING and FINISH and cleared only in Start, so only the
    /// first of their sounds plays.
    /// </summary>
    public void doAction(string action)
    {
        if (action == "FALLING")
        {
            this.animation.CrossFade("dead3");
            if (!alreadyCallSoundFX)
            {
                this.SoundFX.SendMessage("PlaySoundFX", 17, UnityEngine.SendMessageOptions.DontRequireReceiver);
                alreadyCallSoundFX = true;
            }
        }
        if (action == "PUNCH")
        {
            this.animation.CrossFade("dead1");
            // PUNCH also slows the character by 1 while RunSpeed is positive.
            if (RunSpeed > 0)
                RunSpeed -= 1;
        }
        if (action == "HITHARD")
            this.animation.CrossFade("dead2");
        if (action == "TIMESUP")
            this.animation.CrossFade("dead1");
        if (action == "FINISH")
        {
            isFinish = true;
            AnimTimeRate = this.animation["emote5"].length;
            nextAnimTime = Time.time;
            if (!alreadyCallSoundFX)
            {
                this.SoundFX.SendMessage("PlaySoundFX", 18, UnityEngine.SendMessageOptions.DontRequireReceiver);
                alreadyCallSoundFX = true;
            }
        }
        // Only raises a flag; emote4 plays on the next grounded step.
        if (action == "CHECKPOINT")
        {
            isCheckPoint = true;
            AnimTimeRate = this.animation["emote4"].length;
            nextAnimTime = Time.time;
        }
    }

    public void DeactivateWeapon(bool theData)
    {
        if (Axe != null)
            Axe.SetActiveRecursively(theData);
        if (Hammer != null)
            Hammer.SetActiveRecursively(theData);
        if (MorningStar != null)
            MorningStar.SetActiveRecursively(theData);
        if (Pick != null)
            Pick.SetActiveRecursively(theData);
        if (Sword != null)
            Sword.SetActiveRecursively(theData);
        if (AxeCollider != null)
            AxeCollider.SetActiveRecursively(theData);
        if (HammerCollider != null)
            HammerCollider.SetActiveRecursively(theData);
        if (MorningStarCollider != null)
            MorningStarCollider.SetActiveRecursively(theData);
        if (PickCollider != null)
            PickCollider.SetActiveRecursively(theData);
        if (SwordCollider != null)
            SwordCollider.SetActiveRecursively(theData);
    }
    /// <summary>
    /// Needs the weapon1 key. It hides all weapons, saves 1 as currentWeapon, shows the mesh and
    /// collider, makes the collider CurrentWeapon and updates the GuiManager on this object; the
    /// other four Activate methods follow the same steps.
    /// </summary>
    public void AxeActivate(bool theData)
    {
        if (UnityEngine.PlayerPrefs.HasKey("weapon1"))
        {
            DeactivateWeapon(false);
            UnityEngine.PlayerPrefs.SetInt("currentWeapon", 1);
            Axe.SetActiveRecursively(theData);
            AxeCollider.SetActiveRecursively(theData);
            CurrentWeapon = AxeCollider;
            theAxe = (GuiManager)this.gameObject.GetComponent(typeof(GuiManager));
            theAxe.Axe(true);
        }
    }
    public void HammerActivate(bool theData)
    {
        if (UnityEngine.PlayerPrefs.HasKey("weapon2"))
        {
            DeactivateWeapon(false);
            UnityEngine.PlayerPrefs.SetInt("currentWeapon", 2);
            Hammer.SetActiveRecursively(theData);
            HammerCollider.SetActiveRecursively(theData);
            CurrentWeapon = HammerCollider;
            theHammer = (GuiManager)this.gameObject.GetComponent(typeof(GuiManager));
            theHammer.Hammer(true);
        }
    }
    public void MorningStarActivate(bool theData)
    {
        if (UnityEngine.PlayerPrefs.HasKey("weapon3"))
        {
            DeactivateWeapon(false);
            UnityEngine.PlayerPrefs.SetInt("currentWeapon", 3);
            MorningStar.SetActiveRecursively(theData);
            MorningStarCollider.SetActiveRecursively(theData);
            CurrentWeapon = MorningStarCollider;
            theMorningstar = (GuiManager)this.gameObject.GetComponent(typeof(GuiManager));
            theMorningstar.Morningstar(true);
        }
    }
    public void PickActivate(bool theData)
    {
        if (UnityEngine.PlayerPrefs.HasKey("weapon4"))
        {
            DeactivateWeapon(false);
            UnityEngine.PlayerPrefs.SetInt("currentWeapon", 4);
            Pick.SetActiveRecursively(theData);
            PickCollider.SetActiveRecursively(theData);
            CurrentWeapon = PickCollider;
            thePick = (GuiManager)this.gameObject.GetComponent(typeof(GuiManager));
            thePick.Pick(true);
        }
    }
    public void SwordActivate(bool theData)
    {
        if (UnityEngine.PlayerPrefs.HasKey("weapon5"))
        {
            DeactivateWeapon(false);
            UnityEngine.PlayerPrefs.SetInt("currentWeapon", 5);
            Sword.SetActiveRecursively(theData);
            SwordCollider.SetActiveRecursively(theData);
            CurrentWeapon = SwordCollider;
            theSword = (GuiManager)this.gameObject.GetComponent(typeof(GuiManager));
            theSword.Sword(true);
        }
    }
    /// <summary>
    /// Only the collider toggles, so moving and idling disarm it and attacks arm it; with no weapon
    /// equipped nothing happens.
    /// </summary>
    public void ActivateCurrentWeapon(bool theData)
    {
        if (CurrentWeapon != null)
            CurrentWeapon.active = theData;
    }
    /// <summary>
    /// timeScale 0 stops FixedUpdate and scaled waits, and the cursor shows while paused.
    /// </summary>
    public void doPause(bool isPause)
    {
        if (isPause)
            UnityEngine.Time.timeScale = 0;
        else
            UnityEngine.Time.timeScale = 1;
        goPause = isPause;
        UnityEngine.Screen.showCursor = isPause;
        GuiManager theGui = (GuiManager)this.gameObject.GetComponent(typeof(GuiManager));
        theGui.goPause(isPause);
    }

    /// <summary>
    /// Levels whose names start with "tutor" wipe weapon ownership on exit; other levels ask the
    /// game manager to save the level name.
    /// </summary>
    public void exitFromPauseMenu(bool theData) 
    {
        if (UnityEngine.Application.loadedLevelName.Substring(0, 5) == "tutor")
        {
            UnityEngine.PlayerPrefs.DeleteKey("currentWeapon");
            UnityEngine.PlayerPrefs.DeleteKey("weapon1");
            UnityEngine.PlayerPrefs.DeleteKey("weapon2");
            UnityEngine.PlayerPrefs.DeleteKey("weapon3");
            UnityEngine.PlayerPrefs.DeleteKey("weapon4");
            UnityEngine.PlayerPrefs.DeleteKey("weapon5");
            DeactivateWeapon(false);
        }
        else
            this.GameManager.SendMessage("SaveCurrentLevel", UnityEngine.Application.loadedLevelName, UnityEngine.SendMessageOptions.DontRequireReceiver);
        // Time is restored first, since timeScale carries over into the loaded menu.
        UnityEngine.Time.timeScale = 1;
        UnityEngine.Screen.showCursor = true;
        UnityEngine.Application.LoadLevel("sceneMenu");
    }

}
