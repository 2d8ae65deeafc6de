/*
 * Keeps learned skill names without duplicates. Adding a new skill calls CouldActivate on every
 * SkillRestrictor in the scene, and HasSkill tests membership by exact, case-sensitive name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    public List<string> Skills;
    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    public void AddSkill(string skillName)
    {
        if (!Skills.Contains(skillName))
        {
            Skills.Add(skillName);

            var restrictors = GameObject.FindObjectsOfType<SkillRestrictor>();

            foreach (var restricted in restrictors)
            {
                restricted.CouldActivate();
            }
        }
    }

    public bool HasSkill(string requiredSkill)
    {
        return Skills.Contains(requiredSkill);
    }
}
