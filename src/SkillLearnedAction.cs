/// <summary>
/// When executed, adds SkillName to the assigned SkillManager, ignoring the incoming event.
/// </summary>
public class SkillLearnedAction : BaseAction
{
    public string SkillName;
    public SkillManager SkillManager;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        SkillManager.AddSkill(SkillName);
    }
}
