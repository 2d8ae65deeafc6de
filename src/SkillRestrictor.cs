/*
 * Permits activation only when the assigned SkillManager reports having RequiredSkill.
 */
using System;
using UnityEngine;

public class SkillRestrictor : Restrictor
{
    public String RequiredSkill;
    public SkillManager SkillManager;

    public override bool CouldActivate()
    {
        return this.SkillManager.HasSkill(this.RequiredSkill);
    }
}
