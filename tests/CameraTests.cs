/*
 * Runs the replay camera through fixed PlayerLoop steps and checks its target, state, position,
 * tilt and orthographic size as it follows a target, eases to the overview, holds there and eases
 * back. A second test checks MultiKeyDictionary's two-key lookup.
 */
using UnityEngine;
using Xunit;

/// <summary>The replay camera and MultiKeyDictionary.</summary>
public class CameraTests : GameTest
{
    [Fact]
    public void ReplayCameraFollowsEasesToTheOverviewAndReturns()
    {
        Transform over = new GameObject("over").transform;
        over.position = new Vector3(20f, 10f, -10f);
        over.eulerAngles = new Vector3(30f, 0f, 0f);
        GameObject cam = new GameObject("cam");
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0f, 0f, -10f);
        smoothFollow_video follow = cam.AddComponent<smoothFollow_video>();
        follow.targetOver = over;
        Transform buddy = new GameObject("buddy").transform, other = new GameObject("other").transform;
        buddy.position = new Vector3(1f, 0f, 0f);

        follow.videoBegin(buddy);
        // The camera keeps following buddy after this second call, as the position check below
        // shows.
        follow.videoBegin(other);
        PlayerLoop.Run(0.1f);
        buddy.position = new Vector3(6f, 2f, 0f);
        PlayerLoop.Run(2f);
        // (5, 2, -10) is buddy's new (6, 2, 0) plus the camera's starting offset (-1, 0, -10) from
        // buddy at (1, 0, 0).
        Assert.True(Vector3.Distance(cam.transform.position, new Vector3(5f, 2f, -10f)) < 0.01f);

        // Ending a video that is not the target leaves the state at move; only ending buddy starts
        // the ease.
        follow.videoOver(other);
        Assert.Equal(cameraState.move, follow.state);
        follow.videoOver(buddy);
        PlayerLoop.Run(0.2f);
        // 0.2 s into the ease the tilt lies between 0 and the overview's 30 degrees.
        Assert.InRange(cam.transform.eulerAngles.x, 1f, 25f);
        PlayerLoop.Run(2.8f);
        Assert.Equal(cameraState.over, follow.state);
        Assert.True(Vector3.Distance(cam.transform.position, over.position) < 0.01f);
        Assert.InRange(cam.GetComponent<Camera>().orthographicSize, 16.9f, 17f);
        Assert.InRange(cam.transform.eulerAngles.x, 29.9f, 30f);

        PlayerLoop.Run(5.1f);
        Assert.Equal((0f, 0f, -10f, 5f, 0f), (cam.transform.position.x, cam.transform.position.y, cam.transform.position.z, cam.GetComponent<Camera>().orthographicSize, cam.transform.eulerAngles.x));
        // Right after the return videoBegin does not switch the target; 3.1 s later it does.
        follow.videoBegin(other);
        Assert.Equal(buddy, follow.target);
        PlayerLoop.Run(3.1f);
        follow.videoBegin(other);
        Assert.Equal(other, follow.target);
    }

    [Fact]
    public void MultiKeyDictionaryLooksUpByTwoKeys()
    {
        MultiKeyDictionary<string, int, string> dictionary = new MultiKeyDictionary<string, int, string>();
        Assert.False(dictionary.ContainsKey("a", 1));
        Assert.Empty(dictionary);
        // Indexing by a first key creates its inner dictionary, so reading dictionary["b"] below
        // also adds "b" to Keys.
        dictionary["a"][1] = "x";
        Assert.True(dictionary.ContainsKey("a", 1));
        Assert.False(dictionary.ContainsKey("a", 2));
        Assert.Empty(dictionary["b"]);
        Assert.Equal(new[] { "a", "b" }, dictionary.Keys);
    }
}
