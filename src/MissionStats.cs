/// <summary>
/// Progress of one mission as GetMissionStats computes it: each goal met or not, what each still
/// lacks, and whether the reward is available.
/// </summary>
public class MissionStats
{
	public bool firstGoal;
	public string firstMissing;
	public bool secondGoal;
	public string secondMissing;
	public bool rewardAvaliabe;

	public MissionStats(bool firstGoal, string firstMissing, bool secondGoal, string secondMissing, bool rewardAvaliabe)
	{
		this.firstGoal = firstGoal;
		this.firstMissing = firstMissing;
		this.secondGoal = secondGoal;
		this.secondMissing = secondMissing;
		this.rewardAvaliabe = rewardAvaliabe;
	}

	public static MissionStats Empty()
	{
		return new MissionStats(false, string.Empty, false, string.Empty, false);
	}
}
