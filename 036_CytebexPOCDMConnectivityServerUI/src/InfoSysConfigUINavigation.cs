/*
 * Builds and searches a tree of configuration options. On first use, the singleton constructor
 * loads every option whose setting type is named ISType in any case and hangs each one under a
 * synthetic ROOT node. It then recursively adds children found through parent-child option map
 * records. FindNode returns the first depth-first match by type name or value, optionally filtered
 * by parent, and FindNodes collects every match. The tree is built once and kept in a static field
 * exposed by Tree.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

// ISTREE context
using ConSettingTreeNode = Cytebex.POC.DM.ConnectivityServerUIService.TreeNode<Cytebex.POC.Framework.ConSettingOptionDO>;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
  public enum InfoSysConfigUISearchByType
  {
    Type,
    Value
  };

  public class InfoSysConfigUINavigation
  {
    private static readonly InfoSysConfigUINavigation _infoSysConfigNav = new InfoSysConfigUINavigation();
    public static InfoSysConfigUINavigation Instance
    {
      get
      {
        return _infoSysConfigNav;
      }
    }

    #region Initialization...
    /// <summary>
    /// Initialize the object by building the navigation tree.
    /// </summary>
    private void _Init()
    {
      _tree = _BuildNavigationTree();
    }
    #endregion

    /// <summary>
    /// Assigned by the constructor that the static initializer above runs; it has no initializer of
    /// its own, because one would run afterwards and overwrite the built tree.
    /// </summary>
    private static ConSettingTreeNode _tree;

    public ConSettingTreeNode Tree { get { return _tree;} }

    /// <summary>
    /// Returns the child option of each map record whose parent has node's ID, in the order the
    /// query yields them; two records for the same pair give the child twice.
    /// </summary>
    public static List<ConSettingOptionDO>FindAllDependencies(ConSettingOptionDO node)
    {
      List<ConSettingOptionDO> foundDependencies = new List<ConSettingOptionDO>();

       DataAccessor accessor = DataAccessor.GetInstance();
       List<ConSettingOptionMapDO> conSettingOptionMapDOCol =
        accessor.LoadQuery<ConSettingOptionMapDO>(System.Data.Objects.MergeOption.OverwriteChanges)
          .Where(c => c.ConSettingOptionParent.ID == node.ID).ToList();

        foreach (ConSettingOptionMapDO item in conSettingOptionMapDOCol)
      {
        foundDependencies.Add(item.ConSettingOptionChild);
      }

      return foundDependencies;
    }

    /// <summary>
    /// Depth-first: each dependency becomes a child and is expanded before its next sibling.
    /// Recursion ends only at options that are no map record's parent, so the map data must contain
    /// no cycle. An option with two parents appears as two separate nodes.
    /// </summary>
    private static void TraverseAndBuild(ConSettingTreeNode root)
    {
      // Find all first element
      List<ConSettingOptionDO> baseLevel = FindAllDependencies(root.Value);

      ConSettingTreeNode child;
      foreach (ConSettingOptionDO conSettingOptionDO in baseLevel)
      {
        child = root.AddChild(conSettingOptionDO);
        TraverseAndBuild(child);
      }
    }

    private static ConSettingTreeNode _BuildNavigationTree()
    {
      DataAccessor accessor = DataAccessor.GetInstance();

      var allWidgets = accessor.LoadQuery<ConSettingOptionDO>(System.Data.Objects.MergeOption.OverwriteChanges);

      List<ConSettingOptionDO> widgets = allWidgets.Where(n => String.Compare(n.ConnSettingType.Name, "ISType", true) == 0).ToList();

      // Create root node...
      ConSettingOptionDO rootISType = new ConSettingOptionDO() {Value = "ROOT"};
      // The root is a placeholder that holds no loaded record; the real top-level options are its
      // children.
      ConSettingTreeNode treeRootNode =  new ConSettingTreeNode(rootISType);

      ConSettingTreeNode child;
      foreach (ConSettingOptionDO widget in widgets)
      {
        child = treeRootNode.AddChild(widget);
        TraverseAndBuild(child);
      }

      return treeRootNode;
    }

    private void TraverseUpwards(ConSettingTreeNode node)
    {
      if (node.Parent != null)
      {
        TraverseUpwards(node.Parent);
      }
    }

    /// <summary>
    /// Pre-order search: a node is tested before its children, and the first hit wins. Type mode
    /// compares ConnSettingType.Name ignoring case and skips nodes without a type; Value mode
    /// compares Value. In either mode a hit also needs HasParentMatch(type_parent). Returns null
    /// when nothing matches.
    /// </summary>
    public static ConSettingTreeNode FindNode(ConSettingTreeNode root, string type, InfoSysConfigUISearchByType searchByType, string type_parent=null)
    {
      ConSettingTreeNode foundNode = null;

      if (root.Value.ConnSettingType != null)
      {
        if (searchByType == InfoSysConfigUISearchByType.Type)
        {
          if (String.Compare(root.Value.ConnSettingType.Name, type, true) == 0)
          {
            if (root.HasParentMatch(type_parent))
            {
              return root;
            }
          }
        }
      }

      if (searchByType == InfoSysConfigUISearchByType.Value)
      {
        if (String.Compare(root.Value.Value, type, true) == 0)
        {
          if (root.HasParentMatch(type_parent))
          {
            return root;
          }
        }
      }

      // Stops at the first child subtree that yields a node, so later siblings are not searched.
      foreach (ConSettingTreeNode child in root.Children)
      {
        if ((foundNode = FindNode(child, type, searchByType, type_parent)) != null)
        {
          break;
        }
      }

      return foundNode;
    }

    /// <summary>
    /// Uses the same tests as FindNode but without the parent filter. The node's own match comes
    /// first, then each child's matches in order, giving a pre-order list that is empty, not null,
    /// when nothing matches.
    /// </summary>
    public static void FindNodes(ConSettingTreeNode root, string type, out List<ConSettingTreeNode> foundNodeList, InfoSysConfigUISearchByType searchByType)
    {
      foundNodeList = new List<ConSettingTreeNode>();

      if (root.Value.ConnSettingType != null)
      {
        if (searchByType == InfoSysConfigUISearchByType.Type)
        {
          if (String.Compare(root.Value.ConnSettingType.Name, type, true) == 0)
          {
            foundNodeList.Add(root);
          }
        }
      }

      if (searchByType == InfoSysConfigUISearchByType.Value)
      {
        if (String.Compare(root.Value.Value, type, true) == 0)
        {
          foundNodeList.Add(root);
        }
      }

      List<ConSettingTreeNode> localFoundNodeList = null;
      foreach (ConSettingTreeNode child in root.Children)
      {
        localFoundNodeList = null;
        FindNodes(child, type, out localFoundNodeList, searchByType);

        foreach (ConSettingTreeNode localFoundNode in localFoundNodeList)
        {
          foundNodeList.Add(localFoundNode);
        }

      }
    }

    private static void PrintChildren(ConSettingTreeNode root)
    {
      foreach (ConSettingTreeNode child in root.Children)
      {
      }
    }
    public static void TraversePrint(ConSettingTreeNode root)
    {
      PrintChildren(root);
      foreach (ConSettingTreeNode child in root.Children)
      {
        TraversePrint(child);
      }
    }

    private InfoSysConfigUINavigation()
    {
      _Init();
    }
  }
}
