// Stand-in for the MonsterLove StateMachine library: a state machine that calls the component's
// <State>_Enter, <State>_Update and <State>_Exit methods by name.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MonsterLove.StateMachine
{
	public class StateMachine<T> where T : struct, Enum
	{
		readonly MonoBehaviour component;
		bool hasState;
		T state;

		StateMachine(MonoBehaviour component) { this.component = component; }

		public T State { get { return state; } }

		public static StateMachine<T> Initialize(MonoBehaviour component)
		{
			StateMachine<T> machine = new StateMachine<T>(component);
			StateMachineRunner runner = component.GetComponent<StateMachineRunner>() ?? component.gameObject.AddComponent<StateMachineRunner>();
			runner.updates.Add(() => machine.Call("_Update"));
			return machine;
		}

		// The old state's Exit runs, then the state is set, then the new state's Enter (which may
		// itself change state). Changing to the current state does nothing.
		public void ChangeState(T newState)
		{
			if (hasState && EqualityComparer<T>.Default.Equals(state, newState)) return;
			if (hasState) Call("_Exit");
			state = newState;
			hasState = true;
			Call("_Enter");
		}

		void Call(string suffix)
		{
			if (hasState) Engine.SendMessage(component, state + suffix);
		}
	}

	// Runs the current state's Update every frame while the component's object is active.
	public class StateMachineRunner : MonoBehaviour
	{
		internal readonly List<Action> updates = new List<Action>();

		void Update()
		{
			foreach (Action update in updates.ToArray()) update();
		}
	}
}
