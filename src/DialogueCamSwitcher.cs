/*
 * Picks which of thirteen Inspector-assigned Cinemachine virtual cameras drives the view. It gives
 * the chosen camera a priority of 10 and every other one a priority of 0, and the Cinemachine
 * brain then makes the highest-priority camera live. Each SwitchToCamN method writes all thirteen
 * priorities, so the result does not depend on which camera was live before or on the order of
 * earlier calls. DialogueUI calls these methods by dialogue line index, so line i shows the camera
 * in field cam{i}.
 */
using UnityEngine;
using Cinemachine;

public class DialogueCamSwitcher : MonoBehaviour
{
    /// <summary>
    /// The numeric suffix is the dialogue line index DialogueUI switches on. All thirteen fields
    /// must be assigned, because every switch method dereferences all of them. One missing camera
    /// makes each method throw partway through, after some priorities have already been written.
    /// </summary>
    [SerializeField] CinemachineVirtualCamera cam0; //CinemachineVirtualCamera (assigned 도망치는 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam1; //CinemachineVirtualCamera (assigned 기울기 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam2; //CinemachineVirtualCamera (assigned 하와이안 맥주 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam3; //CinemachineVirtualCamera (assigned 오션 뷰 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam4; //CinemachineVirtualCamera (assigned 일몰 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam5; //CinemachineVirtualCamera (assigned 선크림 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam6; //CinemachineVirtualCamera (assigned 블렌더 모형 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam7; //CinemachineVirtualCamera (assigned 개 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam8; //CinemachineVirtualCamera (assigned 게임컴 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam9; //CinemachineVirtualCamera (assigned 시약 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam10; //CinemachineVirtualCamera (assigned 노트북 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam11; //CinemachineVirtualCamera (assigned 책 카메라 in Inspector)
    [SerializeField] CinemachineVirtualCamera cam12; //CinemachineVirtualCamera (assigned 폐허더미 카메라 in Inspector)

    /// <summary>
    /// The value 10 only has to be higher than the 0 given to the others. If two cameras shared the
    /// top priority, the choice would be left to Cinemachine's tie rule instead of this method.
    /// </summary>
    public void SwitchToCam0() // 도망치는 카메라
    {
        // The order of the assignments inside a method does not matter. The brain reads priorities
        // in its own update, after the method returns, so no in-between state is ever shown.
        cam0.Priority = 10;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    public void SwitchToCam1() // 기울기 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 10;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    /// <summary>
    /// Calling the same switch twice writes the same values again, so the current shot stays as it
    /// is.
    /// </summary>
    public void SwitchToCam2() // 하와이안 맥주 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 10;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    /// <summary>
    /// The priorities stay on the camera components after this returns, so this shot remains live
    /// until another switch call, even while DialogueUI waits for Space.
    /// </summary>
    public void SwitchToCam3() // 오션 뷰 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 10;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    /// <summary>
    /// Before the first switch call, the priorities set in the scene decide which camera is live.
    /// The first call overwrites all thirteen.
    /// </summary>
    public void SwitchToCam4() // 일몰 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 10;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    /// <summary>
    /// A camera that is not one of these thirteen fields keeps its own priority. If that priority
    /// were above 10, it would stay live after any switch.
    /// </summary>
    public void SwitchToCam5() // 선크림 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 10;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }
    public void SwitchToCam6() // 블렌더 모형 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 10;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    public void SwitchToCam7() // 개 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 10;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    public void SwitchToCam8() // 게임컴 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 10;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    public void SwitchToCam9() // 시약 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 10;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    public void SwitchToCam10() // 노트북 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 10;
        cam11.Priority = 0;
        cam12.Priority = 0;
    }

    public void SwitchToCam11() // 책 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 10;
        cam12.Priority = 0;
    }

    /// <summary>
    /// This is the highest index DialogueUI maps to a camera. Lines after index 12 trigger no
    /// switch, so this camera stays live for them.
    /// </summary>
    public void SwitchToCam12() // 폐허더미 카메라
    {
        cam0.Priority = 0;
        cam1.Priority = 0;
        cam2.Priority = 0;
        cam3.Priority = 0;
        cam4.Priority = 0;
        cam5.Priority = 0;
        cam6.Priority = 0;
        cam7.Priority = 0;
        cam8.Priority = 0;
        cam9.Priority = 0;
        cam10.Priority = 0;
        cam11.Priority = 0;
        cam12.Priority = 10;
    }

}
