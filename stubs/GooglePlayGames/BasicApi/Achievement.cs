// Stand-in for the Play Games plug-in's achievement record: the state the sign-in stand-in keeps
// for each achievement.
namespace GooglePlayGames.BasicApi
{
    public class Achievement
    {
        internal string Id;
        internal int CurrentSteps;
        internal bool IsUnlocked;

        public override string ToString() => "Achievement " + Id + ": " + CurrentSteps + " steps" + (IsUnlocked ? ", unlocked" : "");
    }
}
