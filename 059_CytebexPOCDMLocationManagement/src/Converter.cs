/*
 * Converts LocationDO objects into LocationNodeDTO trees for display, in two modes.
 * LocationDOtoDTO copies every node and recurses through the active children, ordered by name with
 * any "Unassigned" child first. LocationDOtoDTOWithCondition recurses only through nodes whose
 * type name is in a display list, and marks some types as not selectable. Both can attach a copy
 * of the ancestor chain through AddLocationParent, which walks upward until it reaches a node that
 * is not active. Each child conversion runs that upward walk again, so every node in the tree
 * carries its own copied ancestor chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.LocationManagement
{
    public class Converter
    {
        /// <summary>
        /// Returns null when the node's type is not in DisplayLocationTypeList. Otherwise it
        /// returns a DTO whose selectable is "noselect" when the type name is in
        /// NotSelectableLocationTypeList, and empty when it is not.
        /// </summary>
        public static LocationNodeDTO LocationDOtoDTOWithCondition(LocationDO organizationDO, List<string> DisplayLocationTypeList, List<string> NotSelectableLocationTypeList)
        {
            // A node with no type is treated as not displayed.
            if (organizationDO.LocationType == null || !DisplayLocationTypeList.Contains(organizationDO.LocationType.Name)) return null;

                LocationNodeDTO dto = new LocationNodeDTO();
                dto.ID = organizationDO.ID.ToString();
                dto.Name = CommonLabelConstants.OutputLocationDisplay(organizationDO.Name);
                dto.Description = organizationDO.Description;
                dto.SequenceNum = organizationDO.SequenceNum;
                dto.AllowDelete = organizationDO.AllowDelete;
                // With DisplayLocationTypeList {"Site","Room"} and NotSelectableLocationTypeList
                // {"Site"}, a Site node gets selectable "noselect" and a Room node gets an empty
                // string.
                dto.selectable = (NotSelectableLocationTypeList.Contains(organizationDO.LocationType.Name) ? "noselect" : "");

                if (organizationDO.LocationType != null)
                {
                    dto.LocationTypeName = organizationDO.LocationType.Name;
                    dto.IsBase = organizationDO.LocationType.IsBase;
                }

                // The chain is attached only when the direct parent's type is displayed. The
                // upward walk in AddLocationParent does not check the types of higher ancestors.
                if (organizationDO.LocationParent != null && DisplayLocationTypeList.Contains(organizationDO.LocationParent.LocationType.Name))
                {
                    AddLocationParent(organizationDO, dto);
                }

                // Only the first child's type is tested here. If it is displayed, every active
                // child is converted, and a child of a non-displayed type comes back as null from
                // the recursive call and is still added to the list.
                if ((organizationDO.LocationChildren != null) && organizationDO.LocationChildren.Count > 0 && organizationDO.LocationChildren.FirstOrDefault().LocationType != null && DisplayLocationTypeList.Contains(organizationDO.LocationChildren.FirstOrDefault().LocationType.Name))
                {
                    AddLocationChildrenWithCondition(organizationDO, dto, DisplayLocationTypeList, NotSelectableLocationTypeList);
                }

                return dto;
        }

        public static LocationNodeDTO LocationDOtoDTO(LocationDO organizationDO)
        {
            // Converts without any type filter: selectable is always empty, and the parent chain
            // and children are added whenever they are present.
            LocationNodeDTO dto = new LocationNodeDTO();
            dto.ID = organizationDO.ID.ToString();
            dto.Name = CommonLabelConstants.OutputLocationDisplay(organizationDO.Name);
            dto.Description = organizationDO.Description;
            dto.SequenceNum = organizationDO.SequenceNum;
            dto.AllowDelete = organizationDO.AllowDelete;
            dto.selectable = "";

            if (organizationDO.LocationType != null)
            {
                dto.LocationTypeName = organizationDO.LocationType.Name;
                dto.IsBase = organizationDO.LocationType.IsBase;
            }

            if (organizationDO.LocationParent != null)
            {
                AddLocationParent(organizationDO, dto);
            }

            if ((organizationDO.LocationChildren != null) && organizationDO.LocationChildren.Count > 0)
            {
                AddLocationChildren(organizationDO, dto);
            }

            return dto;
        }

        private static void AddLocationChildren(LocationDO organizationDO, LocationNodeDTO dto)
        {
            dto.LocationChildren = new List<LocationNodeDTO>();
            // Children are sorted by name, and then any child named exactly "Unassigned" is moved
            // to the front. For example, "B", "Unassigned", "A" becomes "Unassigned", "A", "B".
            List<LocationDO> TEMP = organizationDO.LocationChildren.OrderBy(c => c.Name).ToList();

            LocationDO unassigned = TEMP.Where(c => c.Name == "Unassigned").FirstOrDefault();
            if (null != unassigned)
            {
                // This removes every child named "Unassigned", but only the first one is
                // reinserted, so duplicates of that name are reduced to one.
                List<LocationDO> TEMP2 = TEMP.Where(c => c.Name != "Unassigned").ToList();
                TEMP2.Insert(0, unassigned);
                TEMP = TEMP2;
            }

            foreach (LocationDO child in TEMP)
            {
                // Active is nullable and null counts as inactive, so such children and their whole
                // subtrees are left out.
                if (child.Active ?? false)
                {
                    LocationNodeDTO childdto = LocationDOtoDTO(child);
                    dto.LocationChildren.Add(childdto);
                }
            }
        }

        private static void AddLocationChildrenWithCondition(LocationDO organizationDO, LocationNodeDTO dto, List<string> DisplayLocationTypeList, List<string> NotSelectableLocationTypeList)
        {
            dto.LocationChildren = new List<LocationNodeDTO>();

            // Unlike AddLocationChildren, this keeps the children in their source order and does
            // not move "Unassigned" to the front.
            foreach (LocationDO child in organizationDO.LocationChildren)
            {
                if (child.Active ?? false)
                {
                    LocationNodeDTO childdto = LocationDOtoDTOWithCondition(child, DisplayLocationTypeList, NotSelectableLocationTypeList);
                    dto.LocationChildren.Add(childdto);
                }
            }
        }

        private static void AddLocationParent(LocationDO organizationDO, LocationNodeDTO dto)
        {
            // The check is on the node whose parent is being attached, not on the parent itself.
            // Each recursive step repeats the check one level up, so the copied chain ends at the
            // first node that is not active.
            if (organizationDO.Active ?? false)
            {
                // The parent copy carries only the identity, display and type fields; its
                // selectable and LocationChildren are left unset.
                dto.LocationParent = new LocationNodeDTO();
                dto.LocationParent.ID = organizationDO.LocationParent.ID.ToString();
                dto.LocationParent.Name = CommonLabelConstants.OutputLocationDisplay(organizationDO.LocationParent.Name);
                dto.LocationParent.Description = organizationDO.LocationParent.Description;
                dto.LocationParent.SequenceNum = organizationDO.LocationParent.SequenceNum;
                dto.LocationParent.AllowDelete = organizationDO.LocationParent.AllowDelete;

                if (organizationDO.LocationParent.LocationType != null)
                {
                    dto.LocationParent.LocationTypeName = organizationDO.LocationParent.LocationType.Name;
                    dto.LocationParent.IsBase = organizationDO.LocationParent.LocationType.IsBase;
                }

                if (organizationDO.LocationParent.LocationParent != null)
                {
                    AddLocationParent(organizationDO.LocationParent, dto.LocationParent);
                }
            }
        }
    }
}
