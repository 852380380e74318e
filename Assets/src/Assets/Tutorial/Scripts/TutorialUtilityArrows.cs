/*
 * Places tutorial pointer arrows and keeps them in one static list until they are cleared. A step
 * takes an offset from GetOffset and passes it with an arrow type to AddArrow. AddArrow
 * instantiates the shared arrow prefab, attaches the component for that type, initializes it and
 * records it in ArrowList. What the offset means depends on the type: a manual arrow scales x and
 * y by the UI camera's pixel size and uses z as depth from the effects camera, while a canvas
 * arrow adds it to the target's local position. ClearArrows, called from the steps' Reset methods,
 * removes every recorded arrow at once.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace  Assets.Tutorial.Scripts
{

    /// <summary>
    /// Creates and tracks the pointer arrows; offset presets hold the arrow placement for each
    /// target.
    /// </summary>
    public class TutorialUtilityArrows
    {
        public enum OffsetPresets
        {
            StrategyMenu,
            Building,
            RepairNgui,
            FinishNowNgui,
            ExploreNgui,
            ShopButton,
            ShopButtonBig,
            ShopIcon,
            CollectIcon,
            ExploreButton,
            SoldierNgui,
            UnitBuildNgui,
            BeginResearchButton,
            ResearchSkillButton,
            CivilianPlusNgui,
        }


        /// <summary>
        /// Static and shared by all steps, so an arrow added by one step stays listed until some
        /// caller runs ClearArrows.
        /// </summary>
        public static List<TutorialArrow> ArrowList = new List<TutorialArrow>();

        /// <summary>
        /// Presets with a z of 1 and x, y under 1 are screen fractions for manual arrows; the
        /// others are world or UI offsets. An unknown preset gives zero.
        /// </summary>
        public static Vector3 GetOffset(OffsetPresets preset)
        {
            // Every named preset has a case here, so a preset added to the enum without a matching
            // case falls to default and gets a zero offset.
            switch (preset)
            {
                case OffsetPresets.StrategyMenu:
                    return new Vector3(5f, -6f, 10f);

                case OffsetPresets.Building:
                    return new Vector3(2, 5, 0f);

                case OffsetPresets.RepairNgui:
                    return new Vector3(0.52f, 0.2f, 1f);

                case OffsetPresets.FinishNowNgui:
                    return new Vector3(0.47f, 0.2f, 1f);

                case OffsetPresets.ExploreNgui:
                    return new Vector3(0.58f, 0.2f, 1f);

                case OffsetPresets.CivilianPlusNgui:
                    return new Vector3(0.64f, 0.22f, 1f);     

                case OffsetPresets.ShopButton:
                    return new Vector3(-3.5f, 6.5f, 0f);

                case OffsetPresets.ShopButtonBig:
                    return new Vector3(-8f, 8f, 0f);

                case OffsetPresets.ShopIcon:
                    return new Vector3(0.8f, 0.2f, 1f);

                case OffsetPresets.CollectIcon:
                    return new Vector3(-2f, 2f, 0f);

                case OffsetPresets.ExploreButton:
                    return new Vector3(-4f, 2f, 1f);

                case OffsetPresets.BeginResearchButton:
                    return new Vector3(-2f, 4f, 0f);

                case OffsetPresets.ResearchSkillButton:
                    return new Vector3(0.375f, 0.75f, 1f);

                case OffsetPresets.SoldierNgui:
                    return new Vector3(0.094f, 0.4f, 1f);

                // Traced through a manual arrow on a 1920 by 1080 UI camera, 0.452 and 0.4 give a
                // screen point of about 868 by 432 pixels.
                case OffsetPresets.UnitBuildNgui:
                    return new Vector3(0.452f, 0.4f, 1f);



                default:
                    return new Vector3(0f, 0f, 0f);

            }
        }


        /// <summary>
        /// Only Ui and UiCanvas arrows read target, and they dereference it, so calling them with
        /// the default null throws.
        /// </summary>
        public static void AddArrow(TutorialUtilityConstants.ArrowType arrowType, Vector3 offset, GameObject target = null, bool follow = false, float delay = 0)
        {
            // ArrowList is public and writable, so it is rebuilt here if it was set to null,
            // before the Add calls below use it.
            if (ArrowList == null)
            {
                ArrowList = new List<TutorialArrow>();
            }

            // All arrow types share this one prefab; the component added below decides how the
            // offset is applied.
            var arrowObj = Object.Instantiate(Resources.Load<GameObject>("Prefabs/TutorialArrow"));

            switch (arrowType)
            {
                case TutorialUtilityConstants.ArrowType.Ui:
                    {
                        // For an active object, AddComponent runs the new component's Awake at
                        // once but its Start only later, so Initialize sets the arrow up before
                        // Start or the first Update.
                        var arrow = arrowObj.AddComponent<TutorialArrowUi>();
                        arrow.Initialize(offset, target, follow, delay);
                        ArrowList.Add(arrow);
                    }
                    break;
                case TutorialUtilityConstants.ArrowType.UiCanvas:
                    {
                        var arrow = arrowObj.AddComponent<TutorialArrowUiCanvas>();
                        arrow.Initialize(offset, target, follow, delay);
                        ArrowList.Add(arrow);
                    }
                    break;
                case TutorialUtilityConstants.ArrowType.Manual:
                    {
                        var arrow = arrowObj.AddComponent<TutorialArrowManual>();
                        arrow.Initialize(offset, target, follow, delay);
                        ArrowList.Add(arrow);
                    }
                    break;
                case TutorialUtilityConstants.ArrowType.World:
                    {
                        var arrow = arrowObj.AddComponent<TutorialArrowWorld>();
                        arrow.Initialize(offset, target, follow, delay);
                        ArrowList.Add(arrow);
                    }
                    break;
                default:
                    // An unhandled arrow type destroys the prefab instance instead of leaving an
                    // untracked arrow.
                    Object.Destroy(arrowObj);
                    break;
            }
        }
        /// <summary>
        /// Removes every arrow and empties ArrowList.
        /// </summary>
        public static void ClearArrows()
        {
            // Arrows are removed in the order they were added, and the list itself is emptied only
            // after the loop.
            for (int count = ArrowList.Count, i = 0; i < count; i++)
            {
                TutorialArrow arrow = ArrowList[i];

                arrow.Remove();
            }

            // Emptying the list lets the next step's AddArrow start with no tracked arrows.
            ArrowList.Clear();
        }
    }
}
