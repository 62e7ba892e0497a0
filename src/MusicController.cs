/*
 * Plays background music in one of four moods (calm, intensive, boss, zombie), each on its own
 * AudioSource, plus a looping ambient track on a fifth source. Start collects the assigned
 * sources, reads the music volume from remote prefs, starts a calm track and applies per-source
 * volume factors. Callers change mood through the Set...Mode methods, which start a coroutine that
 * fades the new source up while fading the others down and then stops them. Update keeps the
 * current mood going and drops back to calm from a combat mood when Attacking is false. Ambient
 * clips are loaded from Resources on first use and cached by path, and the volume rules compare
 * the ambient clip against that cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum MusicMode
{
    CALM,
    INTENSIVE,
    BOSS,
    ZOMBIE,
    /// <summary>
    /// Update has no branch for NONE, so in that mode no track is restarted or switched.
    /// </summary>
    NONE
}

public class MusicController : MonoBehaviour
{
    public static MusicController instance;

    /// <summary>
    /// Pairs a calm-music tag with its clip in the inspector, and SetNewCalmMusic chooses clips by
    /// that tag.
    /// </summary>
    [System.Serializable]
    public struct CalmClips
    {
        public CalmMusic calmMusicSound;
        public AudioClip calmMusicClip;
    }
    /// <summary>
    /// Resources paths of the ambient loops. SetNewAmbient loads from them, and
    /// UpdateAudioSourceVolume uses them as keys into the clip cache to tell which ambient clip is
    /// on the source. An AmbientSound missing from this table makes the lookup in SetNewAmbient
    /// throw KeyNotFoundException.
    /// </summary>
    Dictionary<AmbientSound, string> resourcesPaths = new Dictionary<AmbientSound, string>()
    {
        {AmbientSound.NIGHT, "Audio/Ambient/noc_loop"},
        {AmbientSound.RAIN, "Audio/Ambient/Rain_forest_loop"},
        {AmbientSound.SUNNY_DAY, "Audio/Ambient/Forest_birds_and_insects"},
        {AmbientSound.MISSION_FAIL, "Audio/Ambient/mission_failed"},
        {AmbientSound.MISSION_SUCCESS, "Audio/Ambient/mission_success"},
        {AmbientSound.FOREST, "Audio/Ambient/las"}
    };

    
    /// <summary>
    /// Tags that are eligible for the random pick in ordinary scenes. Because NIGHT and CAR are
    /// absent, those clips are chosen only by the foggy and racer branches.
    /// </summary>
    List<CalmMusic> calmMusicSounds = new List<CalmMusic>()
    {
        CalmMusic.NORMAL_1,
        CalmMusic.NORMAL_2,
        CalmMusic.NORMAL_3
    };

    public List<AudioClip> intensiveMusic;
    public List<AudioClip> bossAttackingSounds;
    public List<AudioClip> zombieAttackingSounds;

    /// <summary>
    /// Static, so it is shared by every instance. Every fade limit and volume factor in this class
    /// is a fraction of it.
    /// </summary>
    public static float defaultMusicVolume = 1f;

    public MusicMode musicMode = MusicMode.CALM;

    public AudioSource calmMusicSource;
    public AudioSource intensiveMusicSource;
    public AudioSource ambientSource;
    public AudioSource bossAttackingSource;
    public AudioSource zombieAttackingSource;
    
    /// <summary>
    /// Filled in Start with only the sources that are assigned. UpdateAudioSourceVolume touches
    /// only sources in this list.
    /// </summary>
    [HideInInspector]
    public List<AudioSource> sources;

    /// <summary>
    /// Holds the Time.time of the last switch into a combat mode, not an elapsed time. Update
    /// subtracts it from Time.time for the 15-second fallback, and switching to calm leaves it
    /// unchanged.
    /// </summary>
    [HideInInspector]
    public float timeSinceMusicChange;

    /// <summary>
    /// Fade level counted up from 0 by the running mode coroutine. All four coroutines share it,
    /// and only one runs at a time because each Set...Mode call stops all coroutines first.
    /// </summary>
    private float volume;

    /// <summary>
    /// Ambient clips loaded from Resources, keyed by path. Only SetNewAmbient adds entries.
    /// </summary>
    private Dictionary<string, AudioClip> resources;

    /// <summary>
    /// Set from outside this class. While it is true, a combat mode replaces a finished track with
    /// a new one instead of returning to calm.
    /// </summary>
    public bool Attacking
    {
        get;
        set;
    }

    /// <summary>
    /// Creating the collections in Awake means they exist before any Start method, including
    /// another object's, calls into this instance.
    /// </summary>
    void Awake()
    {
        instance = this;
        sources = new List<AudioSource>();
        resources = new Dictionary<string, AudioClip>();
    }

    /// <summary>
    /// Inspector-assigned calm tracks. If the array is null, SetNewCalmMusic does nothing.
    /// </summary>
    public CalmClips[] calmMusic;

    public void Start()
    {
        // Read only here. A later change takes effect only through a new fade or another
        // UpdateAudioSourceVolume call.
        defaultMusicVolume = PluginAgents.RemotePrefsAgent.GetFloat(PrefNames.Music.ToString(), 1f);

        if (calmMusicSource != null)
        {
            sources.Add(calmMusicSource);            
        }
        if (ambientSource != null)
        {
            sources.Add(ambientSource);            
        }
        if (intensiveMusicSource != null)
        {
            sources.Add(intensiveMusicSource);  
        }
        if (bossAttackingSource != null)
        {
            sources.Add(bossAttackingSource);
        }

        if (zombieAttackingSource != null)
        {
            sources.Add(zombieAttackingSource);
        }

        // The calm track starts playing before the volume pass, and the pass then sets its real
        // level in the same frame.
        SetNewCalmMusic();
        UpdateAudioSourceVolume();
    }



    /// <summary>
    /// Sets each listed source to the music volume times a per-source factor, with
    /// ignoreListenerVolume so the listener's volume does not scale it. For the ambient source,
    /// later matches overwrite earlier ones, and a clip-specific factor replaces the 0.03 base
    /// instead of multiplying it. With a music volume of 0.8: zombie 0.4, boss 0.56, ambient rain
    /// 0.72, forest 0.12, mission fail or success 0.56, any other ambient 0.024.
    /// </summary>
    public void UpdateAudioSourceVolume()
    {
        foreach (var source in sources)
        {
            source.ignoreListenerVolume = true;
            source.volume = defaultMusicVolume;

            if (source == zombieAttackingSource)
            {
                source.volume *= 0.5f;
            }

            if (source == ambientSource)
            {
                source.volume *= 0.03f;

                // ContainsKey guards each lookup, because a clip enters the cache only after
                // SetNewAmbient has loaded it.
                if (resources.ContainsKey(resourcesPaths[AmbientSound.RAIN]) && source.clip == resources[resourcesPaths[AmbientSound.RAIN]])
                {
                    source.volume = defaultMusicVolume * 0.9f;
                }

                if (resources.ContainsKey(resourcesPaths[AmbientSound.FOREST]) && source.clip == resources[resourcesPaths[AmbientSound.FOREST]])
                {
                    source.volume = defaultMusicVolume * 0.15f;
                }

                if ((resources.ContainsKey(resourcesPaths[AmbientSound.MISSION_FAIL]) && source.clip == resources[resourcesPaths[AmbientSound.MISSION_FAIL]]) ||
                    (resources.ContainsKey(resourcesPaths[AmbientSound.MISSION_SUCCESS]) && source.clip == resources[resourcesPaths[AmbientSound.MISSION_SUCCESS]]))
                {
                    source.volume = defaultMusicVolume * 0.7f;
                }
            }

            if (source == bossAttackingSource)
            {
                source.volume *= 0.7f;                
            }
        }
    }


    /// <summary>
    /// Stops the sources but leaves musicMode and any running fade coroutine as they are. In CALM
    /// mode, the next Update therefore starts a new calm track.
    /// </summary>
    public void StopAll()
    {
        if (calmMusicSource != null && calmMusicSource.isPlaying)
        {
            calmMusicSource.Stop();
        }
        if (intensiveMusicSource != null && intensiveMusicSource.isPlaying)
        {
            intensiveMusicSource.Stop();
        }
        if (ambientSource != null && ambientSource.isPlaying)
        {
            ambientSource.Stop();
        }

        if (bossAttackingSource != null && bossAttackingSource.isPlaying)
        {
            bossAttackingSource.Stop();
        }

        if (zombieAttackingSource != null && zombieAttackingSource.isPlaying)
        {
            zombieAttackingSource.Stop();
        }
    }

    /// <summary>
    /// Each Set...Mode method acts only on a real change of mode, so repeated calls don't restart
    /// the crossfade. A crossfade still running is stopped first, so that it does not fade out or
    /// stop the new mode's track.
    /// </summary>
    public void SetModeToIntensive()
    {
        if (intensiveMusicSource != null && musicMode != MusicMode.INTENSIVE)
        {
            musicMode = MusicMode.INTENSIVE;
            StopAllCoroutines();
            StartCoroutine(ModeToIntensive());
            timeSinceMusicChange = Time.time;
        }
    }

    public void SetModeToCalm()
    {
        if (calmMusicSource != null && musicMode != MusicMode.CALM)
        {
            musicMode = MusicMode.CALM;
            StopAllCoroutines();
            // Switching to calm does not update timeSinceMusicChange, unlike the combat modes.
            StartCoroutine( ModeToCalm());
        }
    }

    public void SetModeToBossAttack()
    {
        if (bossAttackingSource != null && musicMode != MusicMode.BOSS)
        {
            musicMode = MusicMode.BOSS;
            StopAllCoroutines();
            StartCoroutine(ModeToBossAttack());
            timeSinceMusicChange = Time.time;
        }
    }

    public void SetModeToZombieAttack()
    {
        if (zombieAttackingSource != null && musicMode != MusicMode.ZOMBIE)
        {
            musicMode = MusicMode.ZOMBIE;
            StopAllCoroutines();
            StartCoroutine(ModeToZombieAttack());
            timeSinceMusicChange = Time.time;
        }
    }

    /// <summary>
    /// Picks the calm clip by scene: the five foggy scenes use the NIGHT clip, scenes whose name
    /// contains RACER use the CAR clip, and all others get a random clip tagged in calmMusicSounds.
    /// When several entries share a tag, the last one wins. If nothing matches, the clip already on
    /// the source is replayed, and Play restarts it from the beginning.
    /// </summary>
    public void SetNewCalmMusic()
    {
        List<AudioClip> filteredMusic = new List<AudioClip>();

        if (calmMusicSource != null && calmMusic != null)
        {
            if (UnitySceneManager.CurrentSceneEquals("DF_foggy") ||
                UnitySceneManager.CurrentSceneEquals("DF_bridge_foggy") ||
                UnitySceneManager.CurrentSceneEquals("DF_train_foggy") ||
                UnitySceneManager.CurrentSceneEquals("DF_lake_foggy") ||
                UnitySceneManager.CurrentSceneEquals("DF_road_foggy"))
            {
                foreach (CalmClips clips in calmMusic)
                {
                    if (clips.calmMusicSound == CalmMusic.NIGHT)
                    {
                        calmMusicSource.clip = clips.calmMusicClip;
                    }
                }
            }
            else if(UnitySceneManager.CurrentSceneName.Contains("RACER"))
            {
                foreach (CalmClips clips in calmMusic)
                {
                    if (clips.calmMusicSound == CalmMusic.CAR)
                    {
                        calmMusicSource.clip = clips.calmMusicClip;
                    }
                }
            }
            else
            {
                foreach (CalmClips clips in calmMusic)
                {
                    if (calmMusicSounds.Contains(clips.calmMusicSound))
                    {
                        filteredMusic.Add(clips.calmMusicClip);
                    }
                }

                if (filteredMusic.Count > 0)
                {
                    // The integer Random.Range excludes its upper bound, so with three clips it
                    // returns 0, 1 or 2.
                    calmMusicSource.clip = filteredMusic[UnityEngine.Random.Range(0, filteredMusic.Count)];
                }
            }

            calmMusicSource.Play();
        }        
    }   

    /// <summary>
    /// Loads the clip on first use and caches it by path, then reruns the volume pass so the
    /// ambient factor matches the new clip, and plays it looped. The volume is set only once Start
    /// has added ambientSource to sources.
    /// </summary>
    public void SetNewAmbient(AmbientSound soundAmbient)
    {
        string path = resourcesPaths[soundAmbient];

        if (ambientSource != null)
        {
            if (!resources.ContainsKey(path))
            {
                // If the load finds nothing, null is cached under the path and assigned as the
                // clip, and later calls reuse that null without loading again.
                resources.Add(path, Resources.Load(path) as AudioClip);
            }


            ambientSource.clip = resources[path];
            UpdateAudioSourceVolume();

            ambientSource.loop = true;
            ambientSource.Play();
        }
    }

    /// <summary>
    /// The 0.7 level set here is overwritten in the same frame by ModeToIntensive's fade, but it
    /// stays when Update calls this method to chain tracks.
    /// </summary>
    public void SetNewIntensiveMusic()
    {
        if (intensiveMusicSource != null && intensiveMusic.Count > 0)
        {
            intensiveMusicSource.clip = intensiveMusic[UnityEngine.Random.Range(0, intensiveMusic.Count)];
            intensiveMusicSource.volume = defaultMusicVolume*0.7f;
            intensiveMusicSource.Play();
        }
    }

    public void SetNewBossAttackMusic()
    {
        if (bossAttackingSource != null && bossAttackingSounds.Count > 0)
        {
            bossAttackingSource.clip = bossAttackingSounds[UnityEngine.Random.Range(0, bossAttackingSounds.Count)];
            // ModeToBossAttack also ends at full music volume, so chained boss tracks play at the
            // same level.
            bossAttackingSource.volume = defaultMusicVolume;
            bossAttackingSource.Play();
        }
    }

    public void SetNewZombieAttackMusic()
    {
        if (zombieAttackingSource != null && zombieAttackingSounds.Count > 0)
        {
            zombieAttackingSource.clip = zombieAttackingSounds[UnityEngine.Random.Range(0, zombieAttackingSounds.Count)];
            zombieAttackingSource.volume = defaultMusicVolume*0.6f;
            zombieAttackingSource.Play();
        }
    }

    /// <summary>
    /// Adds half the frame time to the fade level each frame, so a full fade lasts about 2 seconds
    /// per unit of music volume. At volume 1 and 60 fps, it adds about 0.0083 a frame and ends
    /// after roughly 120 frames. Each other playing source except ambient is set to music volume
    /// minus the fade level.
    /// </summary>
    IEnumerator ModeToIntensive()
    {
        volume = 0;        

        SetNewIntensiveMusic();

        while (volume < defaultMusicVolume)
        {
            volume += Time.deltaTime / 2;

            if (calmMusicSource != null && calmMusicSource.isPlaying)
            {
                calmMusicSource.volume = defaultMusicVolume - volume;
            }
            if (bossAttackingSource != null && bossAttackingSource.isPlaying)
            {
                bossAttackingSource.volume = defaultMusicVolume - volume;
            }
            if (zombieAttackingSource != null && zombieAttackingSource.isPlaying)
            {
                zombieAttackingSource.volume = defaultMusicVolume - volume;
            }
            intensiveMusicSource.volume = volume;

            // Resumes once per frame, and because the step uses Time.deltaTime, the fade length
            // depends on time and not on frame rate.
            yield return new WaitForEndOfFrame();
        }

        // Checks isPlaying again because a source may have ended during the fade. A source that
        // did so keeps its lowered volume, while the ones still playing are restored to full music
        // volume and stopped.
        if (calmMusicSource != null && calmMusicSource.isPlaying)
        {
            calmMusicSource.volume = defaultMusicVolume;
            calmMusicSource.Stop();
        }
        if (bossAttackingSource != null && bossAttackingSource.isPlaying)
        {
            bossAttackingSource.volume = defaultMusicVolume;
            bossAttackingSource.Stop();
        }
        if (zombieAttackingSource != null && zombieAttackingSource.isPlaying)
        {
            zombieAttackingSource.volume = defaultMusicVolume;
            zombieAttackingSource.Stop();
        }
        intensiveMusicSource.volume = defaultMusicVolume;
    }


    /// <summary>
    /// Same fade as ModeToIntensive with calm coming in. SetNewCalmMusic picks and starts the new
    /// track before the first step.
    /// </summary>
    IEnumerator ModeToCalm()
    {
        volume = 0;        

        SetNewCalmMusic();

        while (volume < defaultMusicVolume)
        {
            volume += Time.deltaTime / 2;

            if (intensiveMusicSource != null && intensiveMusicSource.isPlaying)
            {                
                intensiveMusicSource.volume = defaultMusicVolume - volume;
            }
            if (bossAttackingSource != null && bossAttackingSource.isPlaying)
            {                
                bossAttackingSource.volume = defaultMusicVolume - volume;
            }
            if (zombieAttackingSource != null && zombieAttackingSource.isPlaying)
            {                
                zombieAttackingSource.volume = defaultMusicVolume - volume;
            }

            calmMusicSource.volume = volume;

            yield return new WaitForEndOfFrame();
        }

        if (intensiveMusicSource != null && intensiveMusicSource.isPlaying)
        {
            intensiveMusicSource.volume = defaultMusicVolume;
            intensiveMusicSource.Stop();
        }
        if (bossAttackingSource != null && bossAttackingSource.isPlaying)
        {
            bossAttackingSource.volume = defaultMusicVolume;
            bossAttackingSource.Stop();
        }
        if (zombieAttackingSource != null && zombieAttackingSource.isPlaying)
        {
            zombieAttackingSource.volume = defaultMusicVolume;
            zombieAttackingSource.Stop();
        }
        calmMusicSource.volume = defaultMusicVolume;
    }

    /// <summary>
    /// Fades only to half the music volume, about 1 second at volume 1, so the other sources end
    /// near half volume before being stopped. The stopped sources are then left at a tenth of music
    /// volume, and the boss source jumps to full.
    /// </summary>
    IEnumerator ModeToBossAttack()
    {
        volume = 0;

        SetNewBossAttackMusic();

        while (volume < defaultMusicVolume / 2)
        {
            volume += Time.deltaTime / 2;

            if (calmMusicSource != null && calmMusicSource.isPlaying)
            {
                calmMusicSource.volume = defaultMusicVolume - volume;
            }

            if (intensiveMusicSource != null && intensiveMusicSource.isPlaying)
            {
                intensiveMusicSource.volume = defaultMusicVolume - volume;
            }

            if (zombieAttackingSource != null && zombieAttackingSource.isPlaying)
            {
                zombieAttackingSource.volume = defaultMusicVolume - volume;
            }

            bossAttackingSource.volume = volume;

            yield return new WaitForEndOfFrame();
        }

        if (calmMusicSource != null && calmMusicSource.isPlaying)
        {
            // This tenth stays on the stopped source until a later fade or volume pass sets it
            // again.
            calmMusicSource.volume = defaultMusicVolume*0.1f;
            calmMusicSource.Stop();
        }
        if (intensiveMusicSource != null && intensiveMusicSource.isPlaying)
        {
            intensiveMusicSource.volume = defaultMusicVolume*0.1f;
            intensiveMusicSource.Stop();
        }
        if (zombieAttackingSource != null && zombieAttackingSource.isPlaying)
        {
            zombieAttackingSource.volume = defaultMusicVolume * 0.1f;
            zombieAttackingSource.Stop();
        }
        bossAttackingSource.volume = defaultMusicVolume;
    }

    /// <summary>
    /// Uses the same half-level fade as the boss switch, but the zombie source ends at 0.6 of music
    /// volume. That matches SetNewZombieAttackMusic, so tracks chained later by Update play at the
    /// same level.
    /// </summary>
    IEnumerator ModeToZombieAttack()
    {
        volume = 0;

        SetNewZombieAttackMusic();

        while (volume < defaultMusicVolume*0.5f)
        {
            volume += Time.deltaTime / 2;

            if (calmMusicSource != null && calmMusicSource.isPlaying)
            {
                calmMusicSource.volume = defaultMusicVolume - volume;
            }

            if (intensiveMusicSource != null && intensiveMusicSource.isPlaying)
            {
                intensiveMusicSource.volume = defaultMusicVolume - volume;
            }

            if (bossAttackingSource != null && bossAttackingSource.isPlaying)
            {
                bossAttackingSource.volume = defaultMusicVolume - volume;
            }

            zombieAttackingSource.volume = volume;

            yield return new WaitForEndOfFrame();
        }

        if (calmMusicSource != null && calmMusicSource.isPlaying)
        {
            calmMusicSource.volume = defaultMusicVolume * 0.1f;
            calmMusicSource.Stop();
        }
        if (intensiveMusicSource != null && intensiveMusicSource.isPlaying)
        {
            intensiveMusicSource.volume = defaultMusicVolume * 0.1f;
            intensiveMusicSource.Stop();
        }
        if (bossAttackingSource != null && bossAttackingSource.isPlaying)
        {
            bossAttackingSource.volume = defaultMusicVolume * 0.1f;
            bossAttackingSource.Stop();
        }
        zombieAttackingSource.volume = defaultMusicVolume*0.6f;
    }


    /// <summary>
    /// Keeps the current mode going each frame: calm mode starts a new calm track whenever one
    /// ends. In a combat mode, while Attacking is true, the mode stays and a finished track is
    /// replaced. With Attacking false, it returns to calm once the track has ended or more than 15
    /// seconds have passed since the switch. For example, with a switch to intensive at t=10 and
    /// Attacking false, calm returns on the first frame after t=25 unless the track ended sooner.
    /// </summary>
    public void Update()
    {

        switch (musicMode)
        {
            case MusicMode.CALM:
                if (calmMusicSource != null && !calmMusicSource.isPlaying)
                {
                    SetNewCalmMusic();
                }
                break;
            case MusicMode.INTENSIVE:

                if (intensiveMusicSource != null && !intensiveMusicSource.isPlaying && Attacking)
                {
                    SetNewIntensiveMusic();
                }
                else if (calmMusicSource != null && Time.time - timeSinceMusicChange > 15 && !Attacking)
                {
                    SetModeToCalm();
                }
                else if (calmMusicSource != null && !intensiveMusicSource.isPlaying)
                {
                    SetModeToCalm();
                }
                break;            
            case MusicMode.BOSS:

                if (bossAttackingSource != null && !bossAttackingSource.isPlaying && Attacking)
                {
                    SetNewBossAttackMusic();
                }
                else if (calmMusicSource != null && Time.time - timeSinceMusicChange > 15 && !Attacking)
                {
                    SetModeToCalm();
                }
                else if (calmMusicSource != null && !bossAttackingSource.isPlaying)
                {
                    SetModeToCalm();
                }
                break;
            case MusicMode.ZOMBIE:

                if (zombieAttackingSource != null && !zombieAttackingSource.isPlaying && Attacking)
                {
                    SetNewZombieAttackMusic();
                }
                else if (calmMusicSource != null && Time.time - timeSinceMusicChange > 15 && !Attacking)
                {
                    SetModeToCalm();
                }
                else if (calmMusicSource != null && !zombieAttackingSource.isPlaying)
                {
                    SetModeToCalm();
                }
                break;
                
        }
	}



}
