// Stand-in for the Play Games plug-in's achievement record: the state the sign-in stand-in keeps
// for each achievement.
namespace GooglePlayGames.BasicApi
{
    public class Achievement
    {
        public string Id;
        public int CurrentSteps;
        public bool IsUnlocked;

        public override string ToString() => "Achievement " + Id + ": " + CurrentSteps + " steps" + (IsUnlocked ? ", unlocked" : "");
    }
}
