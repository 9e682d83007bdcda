/*
 * Generic tree node that owns its children and links each one back to its parent. AddChild is the
 * only place Parent gets set, and Children exposes a read-only view of the internal list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
  public class TreeNode<T>
  {
    private readonly List<TreeNode<T>> _children = new List<TreeNode<T>>();

    public TreeNode(T value)
    {
      Value = value;
    }

    public TreeNode<T> this[int i]
    {
      get { return _children[i]; }
    }

    public TreeNode<T> Parent { get; private set; }

    public T Value { get; set; }

    public System.Collections.ObjectModel.ReadOnlyCollection<TreeNode<T>> Children
    {
      get { return _children.AsReadOnly(); }
    }

    public TreeNode<T> AddChild(T value)
    {
      var node = new TreeNode<T>(value) { Parent = this };
      _children.Add(node);
      return node;
    }

    public TreeNode<T>[] AddChildren(params T[] values)
    {
      return values.Select(AddChild).ToArray();
    }

    public bool RemoveChild(TreeNode<T> node)
    {
      return _children.Remove(node);
    }

    /// <summary>
    /// Pre-order: the action sees this node before any of its descendants.
    /// </summary>
    public void Traverse(Action<T> action)
    {
      action(Value);
      foreach (var child in _children)
        child.Traverse(action);
    }

    /// <summary>
    /// Union drops repeated values under default equality, so a tree holding values 1, 2, 1
    /// flattens to 1, 2.
    /// </summary>
    public IEnumerable<T> Flatten()
    {
      return new[] { Value }.Union(_children.SelectMany(x => x.Flatten()));
    }
  }
}
