/*
 * Keeps one persistent audio object whose four child AudioSources, plus a set of clips loaded from
 * Resources, are exposed through static fields, so any script can trigger a sound. Start does the
 * setup only once per session. It marks the object DontDestroyOnLoad, takes children 0 to 3 as the
 * inside-ship, outside-ship, second outside-ship and music sources, and loads every clip. Each
 * Play method swaps the clip on one source and restarts it, so a new sound on a source cuts off
 * whatever that source was playing. The static fields stay null until that first Start has run.
 */
using UnityEngine;

public class AudioMgr : MonoBehaviour
{
    public static AudioSource FXOutsideShip;
    public static AudioSource FXOutsideShip2;
    public static AudioSource FXInsideShip;
    public static AudioSource musicSource;


    public static AudioClip buttonClick;
    public static AudioClip buttonBack;

    public static AudioClip Acquisizione_oggetto;
    public static AudioClip Allarme_Nave;
    public static AudioClip Cannone_laser;
    public static AudioClip Cavi_elettrici;
    public static AudioClip lightspeed;
    public static AudioClip Mitra_Laser;
    public static AudioClip Potenziamento;
    public static AudioClip Riparazione;
    public static AudioClip Asteroide_Nave;
    public static AudioClip Impatto_Asteroidi;

    /// <summary>
    /// Static, so it survives scene loads: an AudioMgr in a later scene skips all setup, is not
    /// marked persistent, and keeps using the sources and clips set up by the first one.
    /// </summary>
    private static bool isGameStarted = false;
    public void Start()
    {

        if (!isGameStarted)
        {
            DontDestroyOnLoad(gameObject);
            // Routing depends on child order; reordering the children in the hierarchy sends every
            // sound to a different source.
            FXInsideShip = transform.GetChild(0).GetComponent<AudioSource>();
            FXOutsideShip = transform.GetChild(1).GetComponent<AudioSource>();
            FXOutsideShip2 = transform.GetChild(2).GetComponent<AudioSource>();
            musicSource = transform.GetChild(3).GetComponent<AudioSource>();

            // Resources paths must match the asset path under a Resources folder exactly, accented
            // folder name included, or the field is left null.
            buttonClick = Resources.Load<AudioClip>("Sounds/Menù Principale/Conferma_Menu");
            buttonBack = Resources.Load<AudioClip>("Sounds/Menù Principale/Indietro_menu");

            Acquisizione_oggetto = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/Acquisizione_oggetto");
            Allarme_Nave = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/Allarme_Nave");
            Cannone_laser = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/Cannone_laser");
            Cavi_elettrici = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/Cavi_elettrici");
            lightspeed = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/lightspeed");
            Mitra_Laser = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/Mitra_Laser");
            Potenziamento = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/Potenziamento");
            Riparazione = Resources.Load<AudioClip>("Sounds/Effetti Sonori Nave/Riparazione");
            Asteroide_Nave = Resources.Load<AudioClip>("Sounds/Asteroidi/Asteroide_Nave");
            Impatto_Asteroidi = Resources.Load<AudioClip>("Sounds/Asteroidi/Impatto_Asteroidi");

            isGameStarted = true;
        }
    }

    //Parte Menu

    public void ButtonAcceptPlay()
    {
        // This and the other non-static Play methods need a reference to the component, while the
        // static ones can be called as AudioMgr.Name() from any script.
        FXOutsideShip.clip = buttonClick;
        FXOutsideShip.Play();
    }

    public void ButtonBackPlay()
    {
        FXOutsideShip.clip = buttonBack;
        FXOutsideShip.Play();
    }

    //Parte Nave

    public static void Acquisizione_oggettoPlay()
    {
        FXOutsideShip.clip = Acquisizione_oggetto;
        FXOutsideShip.Play();
    }

    public void Allarme_NavePlay()
    {
        FXOutsideShip.clip = Allarme_Nave;
        FXOutsideShip.Play();
    }

    public static void Cannone_laserPlay()
    {
        // Laser fire uses the second outside source, so shots do not cut off pickup or impact
        // sounds playing on FXOutsideShip.
        FXOutsideShip2.clip = Cannone_laser;
        FXOutsideShip2.Play();
    }

    public void Cavi_elettriciPlay()
    {
        // Cable and repair sounds share FXInsideShip, so either one interrupts the other.
        FXInsideShip.clip = Cavi_elettrici;
        FXInsideShip.Play();
    }

    public void lightspeedPlay()
    {
        FXOutsideShip.clip = lightspeed;
        FXOutsideShip.Play();
    }

    public void Mitra_LaserPlay()
    {
        FXOutsideShip2.clip = Mitra_Laser;
        FXOutsideShip2.Play();
    }

    public static void PotenziamentoPlay()
    {
        FXOutsideShip.clip = Potenziamento;
        FXOutsideShip.Play();
    }

    public static void RiparazionePlay()
    {
        FXInsideShip.clip = Riparazione;
        FXInsideShip.Play();
    }

    public void Asteroide_NavePlay()
    {
        FXOutsideShip.clip = Asteroide_Nave;
        FXOutsideShip.Play();
    }

    public static void Impatto_AsteroidiPlay()
    {
        FXOutsideShip.clip = Impatto_Asteroidi;
        FXOutsideShip.Play();
    }
}
