/*
 * Each frame, reads Unity Profiler figures for the Mono heap and total engine memory and shows
 * them as used/reserved kilobytes with a percentage.
 */
using UnityEngine;
using UnityEngine.Profiling;

public class MemoryCheck : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // マネージャから取得した情報
        uint monoUsed = Profiler.GetMonoUsedSize();
        uint monoHeap = Profiler.GetMonoHeapSize();
        uint total = Profiler.GetTotalAllocatedMemory();
        uint totalReserved = Profiler.GetTotalReservedMemory();

        // 画面に表示するメモリ情報
        string status = string.Format(
            "mono:{0}/{1} kb({2:f1}%)\ntotal:{3}/{4} kb({5:f1}%)\n",
            monoUsed / 1024, monoHeap / 1024, 100.0 * monoUsed / monoHeap,
            total / 1024, totalReserved / 1024, 100.0 * total / totalReserved);

        // Needs a GUIText on the same GameObject. For example, 2048000 bytes shows as 2000 kb.
        GetComponent<GUIText>().text = status;

    }
}
