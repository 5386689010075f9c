/*
 * Tracks mission progress by reading stored counters through SecurePlayerPrefs and shows a
 * one-time panel when a mission is finished. GetMissionStats does the core work: for one Mission
 * it compares one or two counters against fixed thresholds, builds the remaining-amount text, and
 * stores a MissionCompleted flag once the goals are met. CheckMissions goes through the missions
 * in a fixed order and calls GetMissionStats for each. It calls SpawnMission only when the
 * completed flag is 1, the returned stats allow a reward, and that mission's MissionShowed flag is
 * not yet 1. SpawnMission creates the panel under a canvas and sets MissionShowed, so each
 * mission's panel appears only once while that stored value lasts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawned panels are parented to the object found at the path MissionController/Canvas, so the
/// scene needs that hierarchy whenever SpawnMission runs.
/// </summary>
public class MissionController : MonoBehaviour {
	/// <summary>
	/// When set in the Inspector, Start wipes all PlayerPrefs once. When left false, stored
	/// progress is kept.
	/// </summary>
	public bool ClearPlayerPrefs;
	/// <summary>
	/// Every panel spawned during one CheckMissions call is created at this same position.
	/// </summary>
	public Transform spawnPoint;
	/// <summary>
	/// Prefab created for each notice. It must carry a MissionPanelBehaviour component, because
	/// SpawnMission calls into that component without checking the GetComponent result.
	/// </summary>
	public GameObject panelPrefab;

	void Start () {
		// Keeps this object and its children alive when a new scene loads, so mission checks can
		// keep using the same controller.
		DontDestroyOnLoad(gameObject);
		// The wipe runs in Start, so anything the game stored earlier in the same run is also
		// erased.
		if(ClearPlayerPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
	}

	/// <summary>
	/// Recomputes one mission's progress from stored counters. As a side effect it writes
	/// MissionCompleted plus the enum name (for example MissionCompletedPRINCIPIANTE) as 1 when the
	/// goals are met. It never writes 0, so completion stays set even if a counter later falls.
	/// Renaming an enum member changes these key strings, and flags saved under the old name are
	/// then no longer found.
	/// </summary>
	public static MissionStats GetMissionStats(Mission mission)
	{
		// Every numeric case follows one pattern. Each goal starts false with the text "Completo".
		// A counter below its threshold replaces that text with the remaining amount. The reward
		// is the AND of the goals the case uses.
		switch(mission)
		{
		case Mission.FACEBOOK:
			// Needs RainFall.instance to exist when this runs. A finished login is stored at once,
			// so the flag stays even if loginComplete later reads false.
			if(RainFall.instance.loginComplete)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			// Reads back the stored flag rather than loginComplete, so a login from an earlier
			// session still counts.
			bool rewadAvaliabe = SecurePlayerPrefs.GetInt("MissionCompleted"+mission) == 1;
			// Stays empty until the flag is set, since this mission has no numeric remainder to
			// show.
			string missingAmount = string.Empty;
			if(rewadAvaliabe)
			{
				missingAmount = "Completo";
			}

			// The same value fills both the first goal and the reward. The second goal is always
			// false with empty text.
			return new MissionStats(rewadAvaliabe,missingAmount,false,string.Empty,rewadAvaliabe);
		// Two goals, both required: 50 FixedCoins and 300 Distance.
		case Mission.PRINCIPIANTE:
			bool principianteGoal1=false;
			bool principianteGoal2=false;
			
			string principianteMissing1 = "Completo";
			string principianteMissing2 = "Completo";
			
			bool principianteReward=false;
			
			// Remainder example: with 20 FixedCoins the text becomes "30". At 50 or more it stays
			// "Completo".
			if(SecurePlayerPrefs.GetInt("FixedCoins")>=50)
			{
				principianteGoal1=true;
			}else
			{
				principianteMissing1 = ""+(50-SecurePlayerPrefs.GetInt("FixedCoins"));
			}
			
			if(SecurePlayerPrefs.GetInt("Distance")>=300)
			{
				principianteGoal2=true;
			}else
			{
				principianteMissing2 = ""+(300-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			// Example: 60 coins and 250 Distance give goal1 true and missing2 "50", so there is no
			// reward and nothing is stored.
			principianteReward = principianteGoal1 && principianteGoal2;

			if(principianteReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}

			return new MissionStats(principianteGoal1,principianteMissing1,principianteGoal2,principianteMissing2,principianteReward);
		// Single-goal cases leave goal2 false with the text "Completo", so the reward depends only
		// on goal1. Here the goal is 600 Distance.
		case Mission.PEGANDO_O_JEITO:
			bool pegandoOJeitoGoal1=false;
			bool pegandoOJeitoGoal2=false;
			
			string pegandoOJeitoMissing1 = "Completo";
			string pegandoOJeitoMissing2 = "Completo";
			
			bool pegandoOJeitoReward=false;
			if(SecurePlayerPrefs.GetInt("Distance")>=600)
			{
				pegandoOJeitoGoal1=true;
			}else
			{
				pegandoOJeitoMissing1 = ""+(600-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			pegandoOJeitoReward = pegandoOJeitoGoal1;

			if(pegandoOJeitoReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(pegandoOJeitoGoal1,pegandoOJeitoMissing1,pegandoOJeitoGoal2,pegandoOJeitoMissing2,pegandoOJeitoReward);
		// Single goal: 500 DestroyedMeteors.
		case Mission.DESTRUIDOR:
			bool destruidorGoal1=false;
			bool destruidorGoal2=false;
			
			string destruidorMissing1 = "Completo";
			string destruidorMissing2 = "Completo";
			
			bool destruidorReward=false;
			if(SecurePlayerPrefs.GetInt("DestroyedMeteors")>=500)
			{
				destruidorGoal1=true;
			}else
			{
				destruidorMissing1 = ""+(500-SecurePlayerPrefs.GetInt("DestroyedMeteors"));
			}
			
			destruidorReward = destruidorGoal1;

			if(destruidorReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(destruidorGoal1,destruidorMissing1,destruidorGoal2,destruidorMissing2,destruidorReward);

		// Single goal: 1000 Distance. PRINCIPIANTE (300), PEGANDO_O_JEITO (600), this case and
		// NOVAS_DESCOBERTAS (60000) all read the same Distance counter, so reaching a higher
		// threshold also meets every lower one.
		case Mission.VIAJANTE_DO_ESPACO:
			bool viajanteDoEspacoGoal1=false;
			bool viajanteDoEspacoGoal2=false;
			
			string viajanteDoEspacoMissing1 = "Completo";
			string viajanteDoEspacoMissing2 = "Completo";
			
			bool viajanteDoEspacoReward=false;
			if(SecurePlayerPrefs.GetInt("Distance")>=1000)
			{
				viajanteDoEspacoGoal1=true;
			}else
			{
				viajanteDoEspacoMissing1 = ""+(1000-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			viajanteDoEspacoReward = viajanteDoEspacoGoal1;

			if(viajanteDoEspacoReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(viajanteDoEspacoGoal1,viajanteDoEspacoMissing1,viajanteDoEspacoGoal2,viajanteDoEspacoMissing2,viajanteDoEspacoReward);
		// Both goals read counters with the JEGUE_ROBO suffix: 100 destroyed meteors and 2000
		// distance.
		case Mission.CACADOR_ROBOTICO:
			bool cacadorRoboticoGoal1=false;
			bool cacadorRoboticoGoal2=false;
			
			string cacadorRoboticoMissing1 = "Completo";
			string cacadorRoboticoMissing2 = "Completo";
			
			bool cacadorRoboticoReward=false;
			if(SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_ROBO")>=100)
			{
				cacadorRoboticoGoal1=true;
			}else
			{
				cacadorRoboticoMissing1 = ""+(100-SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_ROBO"));
			}
			
			if(SecurePlayerPrefs.GetInt("DistanceJEGUE_ROBO")>=2000)
			{
				cacadorRoboticoGoal2=true;
			}else
			{
				cacadorRoboticoMissing2 = ""+(2000-SecurePlayerPrefs.GetInt("DistanceJEGUE_ROBO"));
			}
			
			cacadorRoboticoReward = cacadorRoboticoGoal1 && cacadorRoboticoGoal2;

			if(cacadorRoboticoReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(cacadorRoboticoGoal1,cacadorRoboticoMissing1,cacadorRoboticoGoal2,cacadorRoboticoMissing2,cacadorRoboticoReward);
		// Mixes counters with two different suffixes: FixedCoinsJEGUE_PADRAO needs 100 and
		// DistanceJEGUE_MARLEY needs 10000. Both are required.
		case Mission.DUPLA_CELESTE:
			bool duplaCelesteGoal1=false;
			bool duplaCelesteGoal2=false;
			
			string duplaCelesteMissing1 = "Completo";
			string duplaCelesteMissing2 = "Completo";
			
			bool duplaCelesteReward=false;
			if(SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_PADRAO")>=100)
			{
				duplaCelesteGoal1=true;
			}else
			{
				duplaCelesteMissing1 = ""+(100-SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_PADRAO"));
			}
			
			if(SecurePlayerPrefs.GetInt("DistanceJEGUE_MARLEY")>=10000)
			{
				duplaCelesteGoal2=true;
			}else
			{
				duplaCelesteMissing2 = ""+(10000-SecurePlayerPrefs.GetInt("DistanceJEGUE_MARLEY"));
			}
			
			duplaCelesteReward = duplaCelesteGoal1 && duplaCelesteGoal2;

			if(duplaCelesteReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(duplaCelesteGoal1,duplaCelesteMissing1,duplaCelesteGoal2,duplaCelesteMissing2,duplaCelesteReward);
		// The first of the missions that read the float PlayedTime counter with GetFloat. The
		// threshold here is 15.
		case Mission.JOGANDO_PRA_VALER:
			bool jogandoPraValerGoal1=false;
			bool jogandoPraValerGoal2=false;
			
			string jogandoPraValerMissing1 = "Completo";
			string jogandoPraValerMissing2 = "Completo";
			
			bool jogandoPraValerReward =false;
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>= 15)
			{
				jogandoPraValerGoal1=true;
			}else
			{
				// A float remainder is formatted with one decimal place and " min" appended. For
				// example, PlayedTime 12.5 gives "2.5 min". The decimal separator follows the
				// current culture.
				jogandoPraValerMissing1 = (15-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			jogandoPraValerReward = jogandoPraValerGoal1;

			if(jogandoPraValerReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(jogandoPraValerGoal1,jogandoPraValerMissing1,jogandoPraValerGoal2,jogandoPraValerMissing2,jogandoPraValerReward);
			
		// Single goal: 50000 on the same FixedCoins counter that PRINCIPIANTE and GRANDE_CACADA
		// read.
		case Mission.CACADOR_INTERESTELAR:
			bool cacadorInterestelarGoal1=false;
			bool cacadorInterestelarGoal2=false;
			
			string cacadorInterestelarMissing1 = "Completo";
			string cacadorInterestelarMissing2 = "Completo";
			
			bool cacadorInterestelarReward =false;
			if(SecurePlayerPrefs.GetInt("FixedCoins")>=50000)
			{
				cacadorInterestelarGoal1=true;
			}else
			{
				cacadorInterestelarMissing1 = ""+(50000-SecurePlayerPrefs.GetInt("FixedCoins"));
			}
			
			cacadorInterestelarReward = cacadorInterestelarGoal1;

			if(cacadorInterestelarReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(cacadorInterestelarGoal1,cacadorInterestelarMissing1,cacadorInterestelarGoal2,cacadorInterestelarMissing2,cacadorInterestelarReward);
		// Single goal: 10 on the UsedPowersJEGUE_MARLEY counter.
		case Mission.HORA_DO_MARLEY:
			bool horaDoMarleyGoal1=false;
			bool horaDoMarleyGoal2=false;
			
			string horaDoMarleyMissing1 = "Completo";
			string horaDoMarleyMissing2 = "Completo";
			
			bool horaDoMarleyReward =false;
			if(SecurePlayerPrefs.GetInt("UsedPowersJEGUE_MARLEY")>=10)
			{
				horaDoMarleyGoal1=true;
			}else
			{
				horaDoMarleyMissing1 = ""+(10-SecurePlayerPrefs.GetInt("UsedPowersJEGUE_MARLEY"));
			}
			
			horaDoMarleyReward = horaDoMarleyGoal1;

			if(horaDoMarleyReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(horaDoMarleyGoal1,horaDoMarleyMissing1,horaDoMarleyGoal2,horaDoMarleyMissing2,horaDoMarleyReward);
		// Single goal: PlayedTime of 30, twice the JOGANDO_PRA_VALER threshold.
		case Mission.VAGANDO_NO_ESPACO:
			bool vagandoNoEspacoGoal1=false;
			bool vagandoNoEspacoGoal2=false;
			
			string vagandoNoEspacoMissing1 = "Completo";
			string vagandoNoEspacoMissing2 = "Completo";
			
			bool vagandoNoEspacoReward =false;
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>= 30)
			{
				vagandoNoEspacoGoal1=true;
			}else
			{
				vagandoNoEspacoMissing1 = (30-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			vagandoNoEspacoReward = vagandoNoEspacoGoal1;

			if(vagandoNoEspacoReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(vagandoNoEspacoGoal1,vagandoNoEspacoMissing1,vagandoNoEspacoGoal2,vagandoNoEspacoMissing2,vagandoNoEspacoReward);
		// Two goals, both required: 3 DestroyedSatellites and 60000 on the shared Distance
		// counter.
		case Mission.NOVAS_DESCOBERTAS:
			bool novasDescobertasGoal1=false;
			bool novasDescobertasGoal2=false;
			
			string novasDescobertasMissing1 = "Completo";
			string novasDescobertasMissing2 = "Completo";
			
			bool novasDescobertasReward =false;
			
			if(SecurePlayerPrefs.GetInt("DestroyedSatellites")>=3)
			{
				novasDescobertasGoal1=true;
			}else
			{
				novasDescobertasMissing1 = ""+(3-SecurePlayerPrefs.GetInt("DestroyedSatellites"));
			}
			
			if(SecurePlayerPrefs.GetInt("Distance")>=60000)
			{
				novasDescobertasGoal2=true;
			}else
			{
				novasDescobertasMissing2 = ""+(60000-SecurePlayerPrefs.GetInt("Distance"));
			}
			
			novasDescobertasReward = novasDescobertasGoal1 && novasDescobertasGoal2;
			
			if(novasDescobertasReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(novasDescobertasGoal1,novasDescobertasMissing1,novasDescobertasGoal2,novasDescobertasMissing2,novasDescobertasReward);
		// Mixes an int counter (20 DestroyedSpacialTrash) with the float PlayedTime (60). Only the
		// second remainder gets the " min" suffix.
		case Mission.LIXO_ESPACIAL:
			bool lixoEspacialGoal1=false;
			bool lixoEspacialGoal2=false;
			
			string lixoEspacialMissing1 = "Completo";
			string lixoEspacialMissing2 = "Completo";
			
			bool lixoEspacialReward =false;
			if(SecurePlayerPrefs.GetInt("DestroyedSpacialTrash")>=20)
			{
				lixoEspacialGoal1=true;
			}else
			{
				lixoEspacialMissing1 = ""+(20-SecurePlayerPrefs.GetInt("DestroyedSpacialTrash"));
			}
			
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>=60)
			{
				lixoEspacialGoal2=true;
			}else
			{
				lixoEspacialMissing2 = (60-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			lixoEspacialReward = lixoEspacialGoal1 && lixoEspacialGoal2;

			if(lixoEspacialReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(lixoEspacialGoal1,lixoEspacialMissing1,lixoEspacialGoal2,lixoEspacialMissing2,lixoEspacialReward);
		// Single goal on the float PlayedTimeJEGUE_BOMBA counter, threshold 60. It is separate
		// from the plain PlayedTime counter.
		case Mission.UMA_BOMBA_NO_ESPACO:
			bool umaBombaNoEspacoGoal1=false;
			bool umaBombaNoEspacoGoal2=false;
			
			string umaBombaNoEspacoMissing1 = "Completo";
			string umaBombaNoEspacoMissing2 = "Completo";
			
			bool umaBombaNoEspacoReward =false;
			if(SecurePlayerPrefs.GetFloat("PlayedTimeJEGUE_BOMBA")>=60)
			{
				umaBombaNoEspacoGoal1=true;
			}else
			{
				umaBombaNoEspacoMissing1 = (60-SecurePlayerPrefs.GetFloat("PlayedTimeJEGUE_BOMBA")).ToString("0.0") + " min";
			}

			umaBombaNoEspacoReward = umaBombaNoEspacoGoal1;
			
			if(umaBombaNoEspacoReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}

			return new MissionStats(umaBombaNoEspacoGoal1,umaBombaNoEspacoMissing1,umaBombaNoEspacoGoal2,umaBombaNoEspacoMissing2,umaBombaNoEspacoReward);
		// Single goal: 50000 on the FixedCoinsJEGUE_DOURADO counter.
		case Mission.FICANDO_RICO:
			bool ficandoRicoGoal1=false;
			bool ficandoRicoGoal2=false;
			
			string ficandoRicoMissing1 = "Completo";
			string ficandoRicoMissing2 = "Completo";
			
			bool ficandoRicoReward =false;
			if(SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_DOURADO")>=50000)
			{
				ficandoRicoGoal1=true;
			}else
			{
				ficandoRicoMissing1 = "" + (50000 - SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_DOURADO"));
			}
				
			
			ficandoRicoReward = ficandoRicoGoal1;

			if(ficandoRicoReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(ficandoRicoGoal1,ficandoRicoMissing1,ficandoRicoGoal2,ficandoRicoMissing2,ficandoRicoReward);
		// Single goal: 5000 on the DistanceSASHA counter.
		case Mission.JEGUE_GIRL:
			bool jegueGirlGoal1=false;
			bool jegueGirlGoal2=false;
			
			string jegueGirlMissing1 = "Completo";
			string jegueGirlMissing2 = "Completo";
			
			bool jegueGirlReward =false;
			if(SecurePlayerPrefs.GetInt("DistanceSASHA")>=5000)
			{
				jegueGirlGoal1=true;
			}else
			{
				jegueGirlMissing1 = ""+(5000-SecurePlayerPrefs.GetInt("DistanceSASHA"));
			}
			
			
			jegueGirlReward = jegueGirlGoal1;

			if(jegueGirlReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(jegueGirlGoal1,jegueGirlMissing1,jegueGirlGoal2,jegueGirlMissing2,jegueGirlReward);
		// Single goal: 2000 on the DestroyedMeteorsJEGUE_CELESTIAL counter.
		case Mission.OPERACAO_BIG_BANG:
			bool operacaoBigBangGoal1=false;
			bool operacaoBigBangGoal2=false;
			
			string operacaoBigBangMissing1 = "Completo";
			string operacaoBigBangMissing2 = "Completo";
			
			bool operacaoBigBangReward =false;
			if(SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_CELESTIAL")>=2000)
			{
				operacaoBigBangGoal1=true;
			}else
			{
				operacaoBigBangMissing1 = ""+(2000-SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_CELESTIAL"));
			}
			
			
			operacaoBigBangReward = operacaoBigBangGoal1;

			if(operacaoBigBangReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(operacaoBigBangGoal1,operacaoBigBangMissing1,operacaoBigBangGoal2,operacaoBigBangMissing2,operacaoBigBangReward);
		// Single goal: PlayedTime of 240. This is the largest of the PlayedTime thresholds here,
		// which are 15, 30, 60 and 240.
		case Mission.PERDIDO_NO_TEMPO:
			bool perdidoNoTempoGoal1=false;
			bool perdidoNoTempoGoal2=false;
			
			string perdidoNoTempoMissing1 = "Completo";
			string perdidoNoTempoMissing2 = "Completo";
			
			bool perdidoNoTempoReward =false;
			if(SecurePlayerPrefs.GetFloat("PlayedTime")>= 240)
			{
				perdidoNoTempoGoal1=true;
			}else
			{
				perdidoNoTempoMissing1 = (240-SecurePlayerPrefs.GetFloat("PlayedTime")).ToString("0.0") + " min";
			}
			
			perdidoNoTempoReward = perdidoNoTempoGoal1;

			if(perdidoNoTempoReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(perdidoNoTempoGoal1,perdidoNoTempoMissing1,perdidoNoTempoGoal2,perdidoNoTempoMissing2,perdidoNoTempoReward);
		// Single goal: 500000 FixedCoins. For example, 123456 coins shows "376544".
		case Mission.GRANDE_CACADA:
			bool grandeCacadaGoal1=false;
			bool grandeCacadaGoal2=false;
			
			string grandeCacadaMissing1 = "Completo";
			string grandeCacadaMissing2 = "Completo";
			
			bool grandeCacadaReward =false;
			if(SecurePlayerPrefs.GetInt("FixedCoins")>=500000)
			{
				grandeCacadaGoal1=true;
			}else
			{
				grandeCacadaMissing1 = ""+(500000-SecurePlayerPrefs.GetInt("FixedCoins"));
			}
			
			grandeCacadaReward = grandeCacadaGoal1;

			if(grandeCacadaReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}
			
			return new MissionStats(grandeCacadaGoal1,grandeCacadaMissing1,grandeCacadaGoal2,grandeCacadaMissing2,grandeCacadaReward);
		// Single goal: 1000 on the unsuffixed UsedPowers counter, which differs from the
		// UsedPowersJEGUE_MARLEY counter that HORA_DO_MARLEY reads.
		case Mission.ESPECIAISTA:
			bool especialistaGoal1=false;
			bool especialistaGoal2=false;
			
			string especialistaMissing1 = "Completo";
			string especialistaMissing2 = "Completo";
			
			bool especialistaReward =false;
			if(SecurePlayerPrefs.GetInt("UsedPowers")>=1000)
			{
				especialistaGoal1=true;
			}else
			{
				especialistaMissing1 = ""+(1000-SecurePlayerPrefs.GetInt("UsedPowers"));
			}
			
			especialistaReward = especialistaGoal1;
			
			if(especialistaReward)
			{
				SecurePlayerPrefs.SetInt("MissionCompleted"+mission, 1);
			}

			return new MissionStats(especialistaGoal1,especialistaMissing1,especialistaGoal2,especialistaMissing2,especialistaReward);
		}

		// Reached only for a Mission value that no case above handles.
		return MissionStats.Empty();
	}

	/// <summary>
	/// Shows one completion notice. The title is only display text, while mission picks the
	/// MissionShowed key that stops the notice from being shown again.
	/// </summary>
	public void SpawnMission(string title, Mission mission)
	{
		// The result of Instantiate is cast to GameObject before GetComponent. If the prefab has
		// no MissionPanelBehaviour, mpb is null and the next line throws.
		MissionPanelBehaviour mpb = ((GameObject)Instantiate(panelPrefab,spawnPoint.position,Quaternion.identity)).GetComponent<MissionPanelBehaviour>();
		mpb.SetValuesAndStart(title);
		// GameObject.Find with a slash path looks for a child named Canvas under an object named
		// MissionController. It only finds active objects, and if nothing matches, reading
		// .transform throws.
		mpb.transform.SetParent(GameObject.Find("MissionController/Canvas").transform);
		// SetParent keeps the world transform by default, which changes the local scale to make up
		// for the canvas scale. Resetting it to 1 makes the panel follow the canvas scale instead.
		mpb.transform.localScale = new Vector3(1,1,1);
		// The sound plays once for each spawned panel, so several completions in one check play it
		// several times.
		SoundController.PlaySound(GameSounds.MISSION);

		// Written last, so the flag is stored only after every step above has succeeded. A throw
		// earlier in this method leaves the notice eligible on the next check.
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
		// GetMissionStats writes the completed flag just before it is read here, so a mission
		// finished right now is shown in this same call rather than on a later check.
		MissionStats stats = GetMissionStats(Mission.FACEBOOK);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.FACEBOOK) == 1)
		{
			// A flag that was never written reads as something other than 1 here, so a mission
			// that has never been shown passes this test.
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.FACEBOOK) != 1 )
			{
				// Because the completed flag never returns to 0, this recomputed value is what
				// still gates the notice.
				if(stats.rewardAvaliabe)
				{
					SpawnMission("Facebook",Mission.FACEBOOK);
				}
			}
		}

		// Empty is replaced straight away by the next GetMissionStats call, so each block tests
		// only the fresh result for its own mission.
		stats = MissionStats.Empty();
		stats = GetMissionStats(Mission.PRINCIPIANTE);
		if(SecurePlayerPrefs.GetInt("MissionCompleted"+Mission.PRINCIPIANTE) == 1)
		{
			if(SecurePlayerPrefs.GetInt("MissionShowed"+Mission.PRINCIPIANTE) != 1 )
			{
				if(stats.rewardAvaliabe)
				{
					// Titles are passed as written, and panels spawn in the order of these blocks.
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
					// If Distance has just reached 600, PRINCIPIANTE's distance goal is also met,
					// so both panels can appear in the same call when the coin goal is met too.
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
					// Reached once 500 DestroyedMeteors are stored and this mission has not been
					// shown before.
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
					// Shares the Distance counter with the earlier distance blocks, so a large
					// jump in Distance can spawn several panels in one call.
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
					// Needs both counters with the JEGUE_ROBO suffix, because the reward is an AND
					// of the two goals.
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
					// Needs counters with two different suffixes, so progress with only one of
					// them never passes this test.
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
					// The 15 and 30 PlayedTime missions can both finish in one call if PlayedTime
					// jumped past both thresholds. Their panels then overlap at spawnPoint.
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
					// Reads the same FixedCoins counter as PRINCIPIANTE, at a thousand times that
					// threshold.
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
					// Only the UsedPowersJEGUE_MARLEY counter counts here, not the unsuffixed
					// UsedPowers counter.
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
					// Both goals must be met, satellites and Distance, before this panel can
					// appear.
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
					// Both goals must be met here too: the trash count and PlayedTime.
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
					// The keys come from the enum name UMA_BOMBA_NO_ESPACO, not from this title,
					// so changing the title leaves stored flags untouched.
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
					// Reads FixedCoinsJEGUE_DOURADO, so coins stored under the plain FixedCoins
					// key do not count toward this mission.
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
					// Reads the DistanceSASHA counter only.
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
					// Reads only the DestroyedMeteorsJEGUE_CELESTIAL counter.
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
					// Reaches 240 on the same PlayedTime counter that the 15, 30 and 60 threshold
					// missions read, so those are already met by then.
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
					// Shares the FixedCoins counter with the 50 and 50000 missions.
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
					// The stored keys use the enum spelling ESPECIAISTA, for example
					// MissionShowedESPECIAISTA, while the player sees the title Especialista.
					SpawnMission("Especialista",Mission.ESPECIAISTA);
				}
			}
		}

		stats = MissionStats.Empty();
	}
}
