/*
 * Controls the character on foot: jumping, run and jump animations, and footstep sounds. A jump
 * starts only when NoChao passes and vertical speed converts to 0. FixedUpdate then adds 175 of
 * lift while subir holds and upward speed is under 17. Update picks run, jump or fall clips and
 * starts the Pisar coroutine, which spaces footsteps by horizontal speed. Morrer sets morreu,
 * which makes Update, FixedUpdate, Pular, Animar and OnCollisionEnter return early. SetControlavel
 * clears it once this component is enabled again.
 */
using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class QualarioController : PlayerController
{
    private bool subir;
    private PlayerStatus playerStatus;
    private AudioClip[] pegadas;
    private bool podePisar;
    private bool morreu;
    private AudioSource audioPegadas;
    private Animation animacao;

    private Rigidbody rbody;
    
    /// <summary>
    /// Brings the character back after death: when re-enabled, morreu is cleared and podePisar
    /// reopened, since Pisar may have stopped with it still false.
    /// </summary>
    public override void SetControlavel(bool vl)
    {
        base.SetControlavel(vl);
        if(morreu && this.enabled)
        {
            morreu = false;
            podePisar = true;
        }
    }

    public override void Start()
    {
        this.transform.rotation = Quaternion.identity;
        var collider = (CapsuleCollider)this.GetComponent(typeof(CapsuleCollider));
         collider.center= new Vector3(0.16f,-0.18f,0);
         collider.radius = 0.26f;
         collider.height = 1.65f;
        this.playerStatus = (PlayerStatus)this.GetComponent(typeof(PlayerStatus));
        this.falasQualario = (FalasQualario)this.GetComponent(typeof(FalasQualario));
        // Four footstep clips; Pisar and OnCollisionEnter pick one at random.
        this.pegadas = new AudioClip[4];
        this.pegadas[0] = Resources.Load("Audio/Pegadas/DIRT 1") as AudioClip;
        this.pegadas[1] = Resources.Load("Audio/Pegadas/DIRT 2") as AudioClip;
        this.pegadas[2] = Resources.Load("Audio/Pegadas/DIRT 3") as AudioClip;
        this.pegadas[3] = Resources.Load("Audio/Pegadas/DIRT 4") as AudioClip;
        this.podePisar = true;
        base.Start();
        // Rigidbody cached after base.Start; Update, FixedUpdate and Pisar read velocity from it.
        this.rbody = (Rigidbody)this.GetComponent(typeof(Rigidbody));
    }

    protected override void Pular()
    {
        if (morreu)
        {
            return;
        }
        if (NoChao(this.transform.position))
        {
            // Vertical speed passed through UnityBuiltins.parseInt must come out as 0, so a jump
            // can't start while already moving up or down.
            if(UnityBuiltins.parseInt(this.rbody.velocity.y) == 0)
            {
                this.subir = true;
                AnimacaoPulo();
                falasQualario.Falar(TipoDeFalaQualario.PULAR);
            }
        }
    }

    public override void Update()
    {
       if(morreu)
       {
           return;
       }
       // The footstep AudioSource is fetched lazily from the character mesh.
       if(audioPegadas == null)
       {
            this.audioPegadas = (AudioSource)this.meshPersonagem.GetComponent(typeof(AudioSource));
        }
        if (controlavel&& this.GetInputDown())
        {
            this.Pular();
        }
        // Early release: below an upward speed of 8 it switches to "pulando", then ends the climb
        // either way.
        if (this.GetInputUp()  && subir)
        {
            if(this.rbody.velocity.y < 8)
                this.animacao.CrossFade("pulando", 0.15f);
            this.subir = false;
        }
        if (!subir)
        {
            // On the ground, Animar restarts the run loop when neither run clip is playing. Animar
            // does nothing while airborne.
            if (!this.animacao.IsPlaying("correndo") && !this.animacao.IsPlaying("correndo_com_ima"))
            {
                this.Animar();
            }
        }
        else
        {
            // While climbing, "caindo" fills in once neither jump clip is playing.
            if(!this.animacao.IsPlaying("pulando") && !animacao.IsPlaying("pulando_mortal"))
                this.animacao.CrossFade("caindo");
        }
        if (this.animacao.IsPlaying("correndo") || animacao.IsPlaying("correndo_com_ima"))
        {
            // podePisar lets only one Pisar coroutine run at a time.
            if(podePisar)
                StartCoroutine(Pisar());
            //Para sincronizar com a velocidade
            animacao["correndo_com_ima"].speed = rbody.velocity.x / 40;
            // Run speed tracks x velocity: 40 gives 1.0, 20 gives 0.5.
            animacao["correndo"].speed = rbody.velocity.x / 40;
        }
    }

    /// <summary>
    /// Plays a random clip at volume 0.15, then waits 3.5 / x velocity seconds before allowing the
    /// next step, e.g. 0.5 s at speed 7. At zero or negative speed the next step is allowed at
    /// once.
    /// </summary>
    public override IEnumerator Pisar()
    {
        this.podePisar = false;
        this.audioPegadas.Stop();
        this.audioPegadas.clip = this.pegadas[UnityEngine.Random.Range(0, pegadas.Length)];
        this.audioPegadas.volume = 0.15f;
        this.audioPegadas.Play();
        if (rbody.velocity.x > 0)
        {
            // On death it exits with podePisar still false; SetControlavel resets it later.
            if (morreu)
            {
                yield break;
            }
            yield return new WaitForSeconds(3.5f / rbody.velocity.x);
        }
        this.podePisar = true;
    }

    public override void FixedUpdate()
    {
        if (morreu)
        {
            return;
        }
        if (controlavel && subir)
        {
            // Lift of 175 per step up to an upward speed of 17, after which the climb ends on its
            // own.
            if (rbody.velocity.y < 17)
            {
                rbody.AddForce(Vector3.up * 175);
            }
            else
            {
                this.subir = false;
            }
        }
    }

    public override void Animar()
    {
        if(morreu)
        {
            return;
        }
        // Caches the Animation on first call; Update relies on this cache.
        if(this.animacao == null)
        {
            this.animacao = (Animation)this.meshPersonagem.GetComponent(typeof(Animation));
        }
        if (NoChao(this.transform.position))
        {
            // The run clip depends on PlayerStatus.TemIma.
            if (playerStatus.TemIma())
            {
                animacao.CrossFade("correndo_com_ima");
            }
            else
            {
                this.animacao.CrossFade("correndo");
            }
        }
    }

    /// <summary>
    /// Landing: if the character touches ground while not running, the run loop restarts with a
    /// louder footstep at volume 0.3.
    /// </summary>
    public override void OnCollisionEnter(Collision c)
    {
        if(morreu)
        {
            return;
        }
        if (controlavel && meshPersonagem!=null)
        {
            if (!this.animacao.IsPlaying("correndo") && !this.animacao.IsPlaying("correndo_com_ima"))
            {
                if (NoChao(this.transform.position))
                {
                    this.Animar();
                    if (this.pegadas != null)
                    {
                        this.audioPegadas.Stop();
                        this.audioPegadas.clip = this.pegadas[UnityEngine.Random.Range(0, pegadas.Length)];
                        this.audioPegadas.volume = 0.3f;
                        this.audioPegadas.Play();
                    }
                }
            }
        }
    }

    public override void Reviver()
    {
        if (meshPersonagem)
        {
            this.animacao.CrossFade("revivendo");
        }
    }

    /// <summary>
    /// morreu halts all per-frame logic until SetControlavel clears it.
    /// </summary>
    public override void Morrer()
    {
        this.subir = false;
        this.morreu = true;
        if (meshPersonagem)
        {
            this.animacao.CrossFade("morto");
        }
    }

    public override void AnimacaoPulo()
    {
       // Random.Range with int bounds returns 0 or 1, so each jump picks one of the two jump clips
       // with even odds.
       int r = UnityEngine.Random.Range(0, 2);
       if(r == 1)
       {
            this.animacao.CrossFade("pulando", 0.15f);
       }
       else
       {
            this.animacao.CrossFade("pulando_mortal", 0.15f);
        }
    }
}
