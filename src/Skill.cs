global using skill.model;

namespace skill.model
{
    /// <summary>
    /// A skill at a level; its name, icon, quality and description come from the skill table.
    /// </summary>
    public class Skill
    {
        public SkillEffect effect;

        public int sid;

        public int level;

        /// <summary>
        /// The kind of skill its holder keeps it as (2 a pet's talent skill, 3 a heaven skill).
        /// </summary>
        public int type;

        public SkillEffect getEffect()
        {
            return effect;
        }

        public int getLevel()
        {
            return level;
        }

        public void setLevel(int level)
        {
            this.level = level;
        }

        public string getName()
        {
            return col(1);
        }

        public string getIcon()
        {
            return col(2);
        }

        public int getSkillQuality()
        {
            return StringKit.toInt(col(3));
        }

        /// <summary>
        /// The table's text with {0} replaced by the level.
        /// </summary>
        public string getDescribe()
        {
            return string.Format(col(4), level);
        }

        string col(int i)
        {
            return SkillManagerment.Instance.getColStr(sid, i);
        }
    }
}
