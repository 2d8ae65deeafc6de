/*
 * Quest rewards describe themselves as text: a skill reward names the skill to learn, while the
 * inventory reward gives empty text.
 */
using UnityEngine;

public abstract class QuestReward : MonoBehaviour
{
    public abstract string GetReward();
}

public class GiveInventoryQuestReward : QuestReward
{
    public override string GetReward()
    {
        return string.Empty;
    }
}

public class SkillQuestReward : QuestReward
{
    public string Skill;
    public override string GetReward()
    {
        return $"Learn how to: {Skill}";
    }
}
