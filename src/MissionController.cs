using UnityEngine;
using UnityEngine.UI;

public class MissionController : MonoBehaviour {
	public bool ClearPlayerPrefs;
	public Transform spawnPoint;
	public GameObject panelPrefab;

	/// <summary>
	/// Keeps this object alive across scene loads, so the panel parent found by the
	/// "MissionController/Canvas" path stays available. With ClearPlayerPrefs set, every start
	/// wipes all PlayerPrefs, including mission progress and shown flags.
	/// </summary>
	void Start () {
		DontDestroyOnLoad(gameObject);
		if(ClearPlayerPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
	}

	/// <summary>
	/// Computes progress toward one mission from saved counters and returns per-goal flags, the
	/// text still missing for each goal, and whether the reward is available. This is not a pure
	/// query: when a mission's goals are met it also stores "MissionCompleted"+mission = 1. Nothing
	/// here ever resets that flag to 0, so completion sticks even if the counters later drop. The
	/// key suffix is the enum member's name, so renaming a Mission member orphans its saved flags.
	/// </summary>
	public static MissionStats GetMissionStats(Mission mission)
	{
		switch(mission)
		{
		// The reward here comes from the stored flag, not the current login state. Once a login
		// has set it, the mission stays complete after logout.
		case Mission.FACEBOOK:
			if(RainFall.instance.loginComplete)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			// Reads back the value just written, so the two steps agree in the same call. When no
			// login has happened and no flag was stored, the missing text stays empty instead of
			// showing a number.
			bool rewadAvaliabe = SecurePlayerPrefs.GetInt("MissionCompleted"+mission) == 1;
			string missingAmount = string.Empty;
			if(rewadAvaliabe)
			{
				missingAmount = "Completo";
			}

			return new MissionStats(rewadAvaliabe,missingAmount,false,string.Empty,rewadAvaliabe);
		case Mission.PRINCIPIANTE:
			bool one=false;
			bool two=false;
			
			// Each goal starts as "Completo" and is replaced with the remaining amount only when
			// unmet. Example: FixedCoins = 30 gives "20"; Distance = 300 meets the goal, so the
			// text stays "Completo". A counter above the target never produces a negative number,
			// because the subtraction runs only in the below-target branch.
			string missingAmount1 = "Completo";
			string missingAmount2 = "Completo";
			
			bool rewadAvaliabe1=false;
			
			if(SecurePlayerPrefs.GetInt("FixedCoins")>=50)
			{
				one=true;
			}else
			{
				missingAmount1 = ""+(50-SecurePlayerPrefs.GetInt("FixedCoins"));
			}
			
			if(SecurePlayerPrefs.GetInt("Distance")>=300)
			{
				two=true;
			}else
			{
				missingAmount2 = ""+(300-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			// Both goals must be met. Meeting one goal alone leaves the reward false and writes no
			// flag.
			rewadAvaliabe1 = one && two;

			if(rewadAvaliabe1)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}

			return new MissionStats(one,missingAmount1,two,missingAmount2,rewadAvaliabe1);
		case Mission.PEGANDO_O_JEITO:
			// Single-goal mission. The second flag stays false and its text stays "Completo". The
			// reward depends only on the first goal, so callers must use rewardAvaliabe, not the
			// second flag.
			bool _one=false;
			bool _two=false;
			
			string _missingAmount1 = "Completo";
			string _missingAmount2 = "Completo";
			
			bool _rewadAvaliabe1=false;
			if(SecurePlayerPrefs.GetInt("Distance")>=600)
			{
				_one=true;
			}else
			{
				_missingAmount1 = ""+(600-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			_rewadAvaliabe1 = _one;

			if(_rewadAvaliabe1)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_one,_missingAmount1,_two,_missingAmount2,_rewadAvaliabe1);
		case Mission.DESTRUIDOR:
			bool _10=false;
			bool _20=false;
			
			string _10missingAmount1 = "Completo";
			string _10missingAmount2 = "Completo";
			
			bool _10rewadAvaliabe1=false;
			if(SecurePlayerPrefs.GetInt("DestroyedMeteors")>=500)
			{
				_10=true;
			}else
			{
				_10missingAmount1 = ""+(500-SecurePlayerPrefs.GetInt("DestroyedMeteors"));
			}
			
			_10rewadAvaliabe1 = _10;

			if(_10rewadAvaliabe1)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_10,_10missingAmount1,_20,_10missingAmount2,_10rewadAvaliabe1);

		case Mission.VIAJANTE_DO_ESPACO:
			bool _30=false;
			bool _30w=false;
			
			string _10mi = "Completo";
			string _20mi = "Completo";
			
			bool _10rewadAvail=false;
			if(SecurePlayerPrefs.GetInt("Distance")>=1000)
			{
				_30=true;
			}else
			{
				_10mi = ""+(1000-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			_10rewadAvail = _30;

			if(_10rewadAvail)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_30,_10mi,_30w,_20mi,_10rewadAvail);
		case Mission.CACADOR_ROBOTICO:
			bool _3we=false;
			bool _3dw=false;
			
			string _1mi = "Completo";
			string _2mi = "Completo";
			
			bool _1rewadAvail=false;
			// Both counters here carry a character suffix, so progress made with other characters
			// does not count.
			if(SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_ROBO")>=100)
			{
				_3we=true;
			}else
			{
				_1mi = ""+(100-SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_ROBO"));
			}
			
			if(SecurePlayerPrefs.GetInt("DistanceJEGUE_ROBO")>=2000)
			{
				_3dw=true;
			}else
			{
				_2mi = ""+(2000-SecurePlayerPrefs.GetInt("DistanceJEGUE_ROBO"));
			}
			
			_1rewadAvail = _3we && _3dw;

			if(_1rewadAvail)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_3we,_1mi,_3dw,_2mi,_1rewadAvail);
		case Mission.DUPLA_CELESTE:
			bool _4we=false;
			bool _4dw=false;
			
			string _1mi4 = "Completo";
			string _2mi4 = "Completo";
			
			bool _1rewadAvail4=false;
			// Mixes two characters: the coin goal reads one suffixed counter and the distance goal
			// reads another.
			if(SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_PADRAO")>=100)
			{
				_4we=true;
			}else
			{
				_1mi4 = ""+(100-SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_PADRAO"));
			}
			
			if(SecurePlayerPrefs.GetInt("DistanceJEGUE_MARLEY")>=10000)
			{
				_4dw=true;
			}else
			{
				_2mi4 = ""+(10000-SecurePlayerPrefs.GetInt("DistanceJEGUE_MARLEY"));
			}
			
			_1rewadAvail4 = _4we && _4dw;

			if(_1rewadAvail4)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_4we,_1mi4,_4dw,_2mi4,_1rewadAvail4);
		case Mission.JOGANDO_PRA_VALER:
			bool _105=false;
			bool _201=false;
			
			string _1min = "Completo";
			string _2min = "Completo";
			
			bool _re1 =false;
			// Play time is read as a float, and the remaining time is formatted with one decimal
			// plus " min". Example: PlayedTime = 12.25 gives 2.75, shown as "2.8 min". The other
			// missions use whole-number counters with no unit.
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>= 15)
			{
				_105=true;
			}else
			{
				_1min = (15-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			_re1 = _105;

			if(_re1)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_105,_1min,_201,_2min,_re1);
			
		case Mission.CACADOR_INTERESTELAR:
			bool _7g=false;
			bool _3de=false;
			
			string _1y = "Completo";
			string _2y = "Completo";
			
			bool _rty =false;
			if(SecurePlayerPrefs.GetInt("FixedCoins")>=50000)
			{
				_7g=true;
			}else
			{
				_1y = ""+(50000-SecurePlayerPrefs.GetInt("FixedCoins"));
			}
			
			_rty = _7g;

			if(_rty)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_7g,_1y,_3de,_2y,_rty);
		case Mission.HORA_DO_MARLEY:
			bool _de=false;
			bool _der=false;
			
			string _dde = "Completo";
			string _we = "Completo";
			
			bool _wer =false;
			if(SecurePlayerPrefs.GetInt("UsedPowersJEGUE_MARLEY")>=10)
			{
				_de=true;
			}else
			{
				_dde = ""+(10-SecurePlayerPrefs.GetInt("UsedPowersJEGUE_MARLEY"));
			}
			
			_wer = _de;

			if(_wer)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_de,_dde,_der,_we,_wer);
		case Mission.VAGANDO_NO_ESPACO:
			bool _45=false;
			bool _205=false;
			
			string _15min = "Completo";
			string _25min = "Completo";
			
			bool _res1 =false;
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>= 30)
			{
				_45=true;
			}else
			{
				_15min = (30-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			_res1 = _45;

			if(_res1)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_45,_15min,_205,_25min,_res1);
		case Mission.NOVAS_DESCOBERTAS:
			bool _96=false;
			bool _30de=false;
			
			string _10n = "Completo";
			string _20n = "Completo";
			
			bool _10re =false;
			
			if(SecurePlayerPrefs.GetInt("DestroyedSatellites")>=3)
			{
				_96=true;
			}else
			{
				_10n = ""+(3-SecurePlayerPrefs.GetInt("DestroyedSatellites"));
			}
			
			if(SecurePlayerPrefs.GetInt("Distance")>=60000)
			{
				_30de=true;
			}else
			{
				_20n = ""+(60000-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			_10re = _96 && _30de;
			
			if(_10re)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_96,_10n,_30de,_20n,_10re);
		case Mission.LIXO_ESPACIAL:
			bool _3098=false;
			bool _22w=false;
			
			string _10nf = "Completo";
			string _20nf = "Completo";
			
			bool _10red =false;
			if(SecurePlayerPrefs.GetInt("DestroyedSpacialTrash")>=20)
			{
				_3098=true;
			}else
			{
				_10nf = ""+(20-SecurePlayerPrefs.GetInt("DestroyedSpacialTrash"));
			}
			
			// The time goal reuses the shared PlayedTime counter, while the trash goal is a
			// separate counter. Both must be met.
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>=60)
			{
				_22w=true;
			}else
			{
				_20nf = (60-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			_10red = _3098 && _22w;

			if(_10red)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_3098,_10nf,_22w,_20nf,_10red);
		case Mission.UMA_BOMBA_NO_ESPACO:
			bool _30981e=false;
			bool _22466w=false;
			
			string _10n455 = "Completo";
			string _203455n = "Completo";
			
			bool _10r234ed =false;
			if(SecurePlayerPrefs.GetFloat("PlayedTimeJEGUE_BOMBA")>=60)
			{
				_30981e=true;
			}else
			{
				_10n455 = (60-SecurePlayerPrefs.GetFloat("PlayedTimeJEGUE_BOMBA")).ToString("0.0") + " min";
			}

			_10r234ed = _30981e;
			
			if(_10r234ed)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}

			return new MissionStats(_30981e,_10n455,_22466w,_203455n,_10r234ed);
		case Mission.FICANDO_RICO:
			bool _309a=false;
			bool _22a=false;
			
			string _10nf1as = "Completo";
			string _20nf2przas = "Completo";
			
			bool _10r45ed =false;
			if(SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_DOURADO")>=50000)
			{
				_309a=true;
			}else
			{
				_10nf1as = "" + (50000 - SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_DOURADO"));
			}
				
			
			_10r45ed = _309a;

			if(_10r45ed)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_309a,_10nf1as,_22a,_20nf2przas,_10r45ed);
		case Mission.JEGUE_GIRL:
			bool _30as=false;
			bool _22as=false;
			
			string _10nf1 = "Completo";
			string _20nf2 = "Completo";
			
			bool _10red2 =false;
			if(SecurePlayerPrefs.GetInt("DistanceSASHA")>=5000)
			{
				_30as=true;
			}else
			{
				_10nf1 = ""+(5000-SecurePlayerPrefs.GetInt("DistanceSASHA"));
			}
			
			
			_10red2 = _30as;

			if(_10red2)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_30as,_10nf1,_22as,_20nf2,_10red2);
		case Mission.OPERACAO_BIG_BANG:
			bool _30ase=false;
			bool _22ase=false;
			
			string _10nf1qw = "Completo";
			string _20nf2wq = "Completo";
			
			bool _10d2q =false;
			if(SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_CELESTIAL")>=2000)
			{
				_30ase=true;
			}else
			{
				_10nf1qw = ""+(2000-SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_CELESTIAL"));
			}
			
			
			_10d2q = _30ase;

			if(_10d2q)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(_30ase,_10nf1qw,_22ase,_20nf2wq,_10d2q);
		case Mission.PERDIDO_NO_TEMPO:
			bool wewewesese=false;
			bool qwewaseqa=false;
			
			string taaok = "Completo";
			string tyuilaok = "Completo";
			
			bool opou =false;
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>= 240)
			{
				wewewesese=true;
			}else
			{
				taaok = (240-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			opou = wewewesese;

			if(opou)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(wewewesese,taaok,qwewaseqa,tyuilaok,opou);
		case Mission.GRANDE_CACADA:
			bool tgfdggfdg=false;
			bool ytydghgsgsg=false;
			
			string oiiy = "Completo";
			string opaop = "Completo";
			
			bool kkok10 =false;
			if(SecurePlayerPrefs.GetInt("FixedCoins")>=500000)
			{
				tgfdggfdg=true;
			}else
			{
				oiiy = ""+(500000-SecurePlayerPrefs.GetInt("FixedCoins"));
			}
			
			kkok10 = tgfdggfdg;

			if(kkok10)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(tgfdggfdg,oiiy,ytydghgsgsg,opaop,kkok10);
		case Mission.ESPECIAISTA:
			bool iooiiy=false;
			bool vbvbvba=false;
			
			string mnnsa = "Completo";
			string opoopopasppasdwas = "Completo";
			
			bool kkok1312310 =false;
			if(SecurePlayerPrefs.GetInt("UsedPowers")>=1000)
			{
				iooiiy=true;
			}else
			{
				mnnsa = ""+(1000-SecurePlayerPrefs.GetInt("UsedPowers"));
			}
			
			kkok1312310 = iooiiy;
			
			if(kkok1312310)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}

			return new MissionStats(iooiiy,mnnsa,vbvbvba,opoopopasppasdwas,kkok1312310);
		}

		// Reached for any Mission value without a case above. It returns the empty stats, which
		// report no reward, so CheckMissions shows nothing for that value.
		return MissionStats.Empty();
	}

	/// <summary>
	/// Spawns a notice panel at spawnPoint, parents it under the persistent canvas, plays the
	/// mission sound, and marks the mission as shown.
	/// </summary>
	public void SpawnMission(string title, Mission mission)
	{
		MissionPanelBehaviour mpb = ((GameObject)Instantiate(panelPrefab,spawnPoint.position,Quaternion.identity)).GetComponent<MissionPanelBehaviour>();
		mpb.SetValuesAndStart(title);
		// The object is found by its path in the hierarchy, so this object must keep the name
		// MissionController and keep its child named Canvas.
		mpb.transform.SetParent(GameObject.Find("MissionController/Canvas").transform);
		// Resets the scale to 1 after reparenting under the canvas, so the panel appears at its
		// prefab size.
		mpb.transform.localScale = new Vector3(1,1,1);
		SoundController.PlaySound(GameSounds.MISSION);

		// Written after the notice is spawned. CheckMissions skips any mission with this flag,
		// which keeps each notice to once per save. The key also uses the enum name.
		SecurePlayerPrefs.SetInt("MissionShowed"+mission, 1);
	}

	/// <summary>
	/// Runs every mission through GetMissionStats first, because that call is what writes the
	/// MissionCompleted flag the next condition reads. A notice appears only when three things
	/// hold: the stored flag is 1, the freshly computed reward flag is true, and MissionShowed is
	/// not yet 1. Every mission is checked here.
	/// </summary>
	public void CheckMissions()
	{
		MissionStats stats = GetMissionStats(Mission.FACEBOOK);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.FACEBOOK) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.FACEBOOK) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Facebook",Mission.FACEBOOK);
				}
			}
		}

		// Resetting to Empty before each lookup keeps one mission's result from carrying into the
		// next check if a lookup is removed.
		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.PRINCIPIANTE);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.PRINCIPIANTE) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.PRINCIPIANTE) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Principiante",Mission.PRINCIPIANTE);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.PEGANDO_O_JEITO);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.PEGANDO_O_JEITO) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.PEGANDO_O_JEITO) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Pegando o Jeito",Mission.PEGANDO_O_JEITO);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.DESTRUIDOR);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.DESTRUIDOR) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.DESTRUIDOR) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Destruidor",Mission.DESTRUIDOR);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.VIAJANTE_DO_ESPACO);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.VIAJANTE_DO_ESPACO) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.VIAJANTE_DO_ESPACO) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Viajante do Espaço",Mission.VIAJANTE_DO_ESPACO);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.CACADOR_ROBOTICO);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.CACADOR_ROBOTICO) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.CACADOR_ROBOTICO) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Caçador Robotico",Mission.CACADOR_ROBOTICO);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.DUPLA_CELESTE);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.DUPLA_CELESTE) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.DUPLA_CELESTE) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Dupla Celeste",Mission.DUPLA_CELESTE);
				}
			}
		}
		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.JOGANDO_PRA_VALER);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.JOGANDO_PRA_VALER) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.JOGANDO_PRA_VALER) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Jogando pra Valer",Mission.JOGANDO_PRA_VALER);
				}
			}
		}


		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.CACADOR_INTERESTELAR);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.CACADOR_INTERESTELAR) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.CACADOR_INTERESTELAR) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Caçador Interestelar",Mission.CACADOR_INTERESTELAR);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.HORA_DO_MARLEY);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.HORA_DO_MARLEY) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.HORA_DO_MARLEY) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Hora do Marley",Mission.HORA_DO_MARLEY);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.VAGANDO_NO_ESPACO);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.VAGANDO_NO_ESPACO) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.VAGANDO_NO_ESPACO) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Vagando no Espaço",Mission.VAGANDO_NO_ESPACO);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.NOVAS_DESCOBERTAS);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.NOVAS_DESCOBERTAS) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.NOVAS_DESCOBERTAS) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Novas Descobertas",Mission.NOVAS_DESCOBERTAS);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.LIXO_ESPACIAL);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.LIXO_ESPACIAL) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.LIXO_ESPACIAL) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Lixo Espacial",Mission.LIXO_ESPACIAL);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.UMA_BOMBA_NO_ESPACO);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.UMA_BOMBA_NO_ESPACO) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.UMA_BOMBA_NO_ESPACO) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Uma boma no espaço",Mission.UMA_BOMBA_NO_ESPACO);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.FICANDO_RICO);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.FICANDO_RICO) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.FICANDO_RICO) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Ficando Rico",Mission.FICANDO_RICO);
				}
			}
		}
		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.JEGUE_GIRL);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.JEGUE_GIRL) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.JEGUE_GIRL) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Jegue Girl",Mission.JEGUE_GIRL);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.OPERACAO_BIG_BANG);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.OPERACAO_BIG_BANG) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.OPERACAO_BIG_BANG) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Operaçao big bang",Mission.OPERACAO_BIG_BANG);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.PERDIDO_NO_TEMPO);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.PERDIDO_NO_TEMPO) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.PERDIDO_NO_TEMPO) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Perdido no tempo",Mission.PERDIDO_NO_TEMPO);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.GRANDE_CACADA);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.GRANDE_CACADA) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.GRANDE_CACADA) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Grande Caçada",Mission.GRANDE_CACADA);
				}
			}
		}

		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.ESPECIAISTA);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.ESPECIAISTA) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.ESPECIAISTA) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Especialista",Mission.ESPECIAISTA);
				}
			}
		}

		stats = MissionStats.Empty();
	}
}
