/*
 * Defines a research skill: a required building level and optional prerequisite, per-level lists
 * of time, text, costs and modifier items, and the modifier it affects.
 */
using System.Collections.Generic;
using Rivality.Shared.Handlers.Modifiers.Models;

namespace Rivality.Shared.Models.Shared
{
    public class SharedResearchSkill
    {
        public int Id;

        public int RequiredBuildingLevel;
        public int TitleTextId;
        public int RequirementTextId;
        public int? PrerequisiteSkillId;

        public List<int> ResearchTimePerLevel;
        public List<int> DescriptionTextIdPerLevel;
        public List<List<SharedResource>> CostsPerLevel; 
        public List<ModifierItem> ModifierItemAtLevel;
        public ModifierKey ModifierKey;
        public ModifierType ModifierType;

        public int MaxPoints
        {
            // Counts only CostsPerLevel, without checking the other per-level lists; a null
            // CostsPerLevel throws here.
            get { return CostsPerLevel.Count; }
        }
    }
}
