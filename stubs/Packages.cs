// Stand-in for Unity's packages (UI, TextMeshPro, Cinemachine, Input System, AI Navigation), which no registry serves.
using UnityEngine;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace TMPro
{
    [RequireComponent(typeof(RectTransform))]
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }

    // The field calls its custom validator for each typed char, which edits the text itself.
    public class TMP_InputField : Behaviour
    {
        public string text = "";
        public TMP_InputValidator inputValidator;
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}

namespace Cinemachine
{
    // The live camera is the active one with the highest priority.
    public class CinemachineVirtualCamera : Behaviour
    {
        public int Priority = 10;
    }
}

namespace UnityEngine.InputSystem
{
    // What PlayerInput sends with each action message (Send Messages behaviour).
    public class InputValue
    {
        readonly object value;
        public InputValue(object value) => this.value = value;
        public T Get<T>() => (T)value;
    }
}

namespace UnityEngine.AI
{
    // No navigation mesh: the agent moves straight toward its destination at its speed each frame.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance, acceleration = 8, angularSpeed = 120;
        public bool isStopped;
        public Vector3 velocity;
        public Vector3 destination { get; private set; }
        bool hasPath;

        public bool pathPending => false;
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasPath = true;
        }

        void Update()
        {
            var to = destination - transform.position;
            velocity = isStopped || !hasPath ? Vector3.zero : to.normalized * speed;
            var step = velocity * Time.deltaTime;
            transform.position += to.magnitude <= step.magnitude ? to : step;
        }
    }
}
