/*
 * Runs a scripted eating intro for a hunter enemy and implements IBossBehaviour by setting
 * Animator bool parameters named after AnimationEnums values. Start scales the DamageManager's hp
 * and score by 2, then plays the intro unless isBoss is set. The intro coroutine steps through
 * three clips, fades the camera, and enables movement, damage and enemy components. After a
 * further delay it hands over to Player and orgBos and disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HumanHunter : MonoBehaviour,IBossBehaviour
{
    Animator _animator;
    AnimatorClipInfo[] animatorClipInfo;
    public AnimationCameraController animationCameraController;
    Vector3 pos;
    public Enemy enemy;
    public CharacterController characterController;
    public GameObject animation;
    public DamageManager damage;
    private int health = 2;
	private int score = 2;
    private UnityEngine.NavMeshAgent agent;
    private int numberOfClipeToPlay = 0;
    public GameObject Player;
    public AnimationCameraController acc;
    //this variable is used to make it clear that it is the boss
    public bool isBoss=false;
    public GameObject orgBos;
    public bool deadAnimation = false;

    // Use this for initialization
    void Start()
    {
        pos = new Vector3();
        // Start runs once, so hp and Score are doubled once per HumanHunter; for example, hp 50
        // becomes 100 and Score 10 becomes 20.
        damage.hp = damage.hp * health;
        damage.Score = damage.Score * score;
        
        _animator = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.NavMeshAgent>();
        numberOfClipeToPlay = 0;
        if (!isBoss)
        {
            Intro();
        }
        if (deadAnimation)
        {
            Dead();
        }
    }

    // Update is called once per frame
    void Update()
    {


    }
    #region implements method
    public void Dead()
    {
        _animator.SetBool("isDead", true);
    }
    public void PlayAnimation(AnimationEnums pAnimEnum, bool pContition)
    {
        // Parameter names come from the enum member names, so renaming a member breaks the
        // matching Animator bool.
        _animator.SetBool(pAnimEnum.ToString(), pContition);
    }
    public void ReciveDamage(float pDamage)
    {
        damage.hp -= pDamage;
        // Once hp reaches 0 or below, every further hit calls Dead again, which only sets the same
        // bool again.
        if (damage.hp <= 0)
            Dead();
    }
    public void Intro()
    {
        StartCoroutine(IntroAnimation());
    }
    public void End()
    {
    }
    #endregion

    private float getTime()
    {
        
        animatorClipInfo = _animator.GetCurrentAnimatorClipInfo(0);


        // Returns the length of the first clip on layer 0, so it expects at least one clip to be
        // playing.
        return animatorClipInfo[0].clip.length;

    }
    private IEnumerator IntroAnimation()
    {

        animationCameraController.CameraFade(0);

        while (numberOfClipeToPlay != 3)
        {
            // Enum arithmetic relies on member order: counts 0, 1 and 2 give startEat, Eat and
            // endEat, and the loop stops at 3 before reaching run.
            PlayAnimation(AnimationEnums.startEat + numberOfClipeToPlay, true);

            yield return new WaitForSeconds(getTime());

            numberOfClipeToPlay++;
        }
        yield return new WaitForSeconds(2f);

        animationCameraController.CameraFade(1);
        characterController.enabled = true;
        damage.enabled = true;
        enemy.enabled = true;
        yield return new WaitForSeconds(5f);
        
        // After the 5-second wait the cutscene objects are switched off and control passes to
        // Player and orgBos; disabling this component ends its part.
        acc.gameObject.SetActive(false);
        Player.SetActive(true);
        orgBos.SetActive(true);
        animation.SetActive(false);
        enabled = false;
    }

    public void SetTarget(Transform target)
    {
        agent.SetDestination(target.position);
    }

    public void setPostiton(Vector3 pos)
    {
        
		Debug.Log ("sitting pos ==> " + pos);
        this.pos = pos;
		Debug.Log (this.pos);
        orgBos.transform.position = pos;
        Debug.Log(orgBos.transform.position);
    }

    public void HitPlayer()
    {
        enemy.HitPlayer();
    }
}
