global using skill.model;

namespace skill.model
{
    public class Skill
    {
        public SkillEffect effect;

        public SkillEffect getEffect()
        {
            return effect;
        }
    }
}
