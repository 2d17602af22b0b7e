using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens nodes over the current frame. A node's view is loaded from Nodes/ once for each frame and
/// goes with that frame.
/// </summary>
public class NodeManager
{
    static List<Node> nodeList = new List<Node>();
    static List<Node> openList = new List<Node>();

    public static Node OpenNode(string nodeName, bool isCloseLast)
    {
        return OpenNode<Node>(nodeName, isCloseLast, true);
    }

    /// <summary>
    /// nodeName null means the type's name. isCloseLast hides the node open now, to be opened again
    /// when this one closes with isOpenLast. Every node opens on top (isTop).
    /// </summary>
    public static T OpenNode<T>(string nodeName, bool isCloseLast, bool isTop) where T : Node
    {
        if (nodeName == null)
            nodeName = typeof(T).Name;
        nodeList.RemoveAll(p => p == null);
        openList.RemoveAll(p => p == null);
        Node node = nodeList.Find(p => p.name == nodeName);
        if (node == null)
        {
            Transform frame = FrameManager.Instance.GetFrame<Frame>().transform;
            GameObject go = ResourcesManager.Instance.GetGameObject("Nodes/" + nodeName, nodeName);
            if (go == null)
                return null;
            UIUtils.AttachAndReset(go, frame);
            node = go.GetComponent<Node>();
            node.Init();
            nodeList.Add(node);
        }
        if (isCloseLast && openList.Count > 0 && openList[openList.Count - 1] != node)
            openList[openList.Count - 1].gameObject.SetActive(false);
        openList.Remove(node);
        openList.Add(node);
        node.Open();
        return (T)node;
    }

    public static void CloseNode(Node node, bool isOpenLast)
    {
        openList.Remove(node);
        openList.RemoveAll(p => p == null);
        if (isOpenLast && openList.Count > 0)
            openList[openList.Count - 1].Open();
    }
}
