// Stand-in for the Android support library v4 (fragments, their manager and transactions), apart from the binding pieces in 002.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
	/// <summary>
	/// A fragment runs its lifecycle as its manager moves it (see <see cref="FragmentManager"/>). Its state
	/// follows the activity's while it is added; removed, it goes back to nothing and can be added again.
	/// </summary>
	public class Fragment : Java.Lang.Object
	{
		internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Stopped = 3, Started = 4, Resumed = 5;

		internal int State;
		internal bool Added, Removing, Hidden, FromLayout, InLayout;
		internal int FragmentId, ContainerId, BackStackNesting;
		internal ViewGroup Container;
		internal FragmentManager Manager;
		FragmentActivity activity;

		public Fragment () { }

		public Fragment (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) { }

		public FragmentActivity Activity { get { return activity; } }

		public View View { get; internal set; }

		public FragmentManager FragmentManager { get { return Manager; } }

		public string Tag { get; internal set; }

		public int Id { get { return FragmentId; } }

		public bool IsAdded { get { return activity != null && Added; } }

		public bool IsResumed { get; private set; }

		/// <summary>Added, not hidden, and its view is shown in the activity's window.</summary>
		public bool IsVisible {
			get {
				if (!IsAdded || Hidden || View == null || View.Visibility != ViewStates.Visible)
					return false;
				View root = View;
				while (root.Parent is View)
					root = (View)root.Parent;
				return root == activity.Window.DecorView;
			}
		}

		public void StartActivity (Android.Content.Intent intent)
		{
			if (activity == null)
				throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to Activity");
			activity.StartActivity (intent);
		}

		public virtual void OnAttach (Android.App.Activity activity) { }

		public virtual void OnCreate (Bundle savedInstanceState) { }

		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }

		public virtual void OnActivityCreated (Bundle savedInstanceState) { }

		public virtual void OnStart () { }

		public virtual void OnResume () { }

		public virtual void OnPause () { }

		public virtual void OnStop () { }

		public virtual void OnDestroyView () { }

		public virtual void OnDestroy () { }

		public virtual void OnDetach () { }

		public virtual void OnHiddenChanged (bool hidden) { }

		/// <summary>
		/// FragmentActivity here does not override OnLowMemory, so the activity's low-memory call
		/// never reaches its fragments; the support library's FragmentActivity passes it on to
		/// every added fragment.
		/// </summary>
		public virtual void OnLowMemory () { }

		/// <summary>The inflater given to OnCreateView: the activity's, hosting &lt;fragment&gt; tags in this fragment's manager.</summary>
		internal virtual LayoutInflater GetLayoutInflater (Bundle savedInstanceState)
		{
			var inflater = LayoutInflater.From (activity);
			inflater.FragmentManager = Manager;
			return inflater;
		}

		internal void Attach (FragmentManager manager)
		{
			activity = manager.Activity;
			Manager = manager;
		}

		internal void PerformResume ()
		{
			IsResumed = true;
			OnResume ();
		}

		internal void PerformPause ()
		{
			OnPause ();
			IsResumed = false;
		}

		/// <summary>Back to nothing once removed for good, as Android's initState.</summary>
		internal void Reset ()
		{
			activity = null;
			Manager = null;
			Added = Removing = Hidden = FromLayout = InLayout = IsResumed = false;
			FragmentId = ContainerId = BackStackNesting = 0;
			Tag = null;
		}
	}

	/// <summary>An activity that hosts support fragments: its lifecycle moves them (see <see cref="FragmentManager"/>).</summary>
	public class FragmentActivity : Android.App.Activity
	{
		readonly FragmentManager fragments;
		bool created;

		public FragmentActivity ()
		{
			fragments = new FragmentManager (this);
		}

		public FragmentActivity (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
			fragments = new FragmentManager (this);
		}

		public FragmentManager SupportFragmentManager { get { return fragments; } }

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// The saved state in savedInstanceState is not used here, so a re-created activity
			// starts with an empty manager. The support library's FragmentActivity restores the
			// fragments it saved and re-adds them before moving them to created.
			fragments.MoveToState (Fragment.Created);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (!created) {
				created = true;
				fragments.MoveToState (Fragment.ActivityCreated);
			}
			fragments.ExecutePendingTransactions ();
			fragments.MoveToState (Fragment.Started);
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			fragments.ExecutePendingTransactions ();
		}

		internal override void PostResume ()
		{
			fragments.MoveToState (Fragment.Resumed);
			fragments.ExecutePendingTransactions ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			fragments.MoveToState (Fragment.Started);
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			fragments.MoveToState (Fragment.Stopped);
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			fragments.Destroy ();
		}

		/// <summary>Pops the fragment back stack at once if it has an entry, else finishes.</summary>
		public override void OnBackPressed ()
		{
			if (!fragments.PopBackStackImmediate ())
				Finish ();
		}
	}

	/// <summary>
	/// Runs an activity's fragments as the support library does. A commit is queued and run on the main
	/// looper (all queued transactions in order); FragmentActivity also runs the queue in OnStart and
	/// OnResume. Added fragments are moved to the activity's state: created (OnAttach, OnCreate), view
	/// created (OnCreateView with an inflater whose FragmentManager is this one; the view goes into the
	/// container found by id in the activity's window; OnViewCreated, OnActivityCreated), started, resumed.
	/// A removed fragment goes down again (OnPause, OnStop, OnDestroyView with its view taken out of the
	/// container, OnDestroy, OnDetach), or only to created while a back-stack entry holds it. Popping an
	/// entry reverses its transaction. Hide and Show set the view's visibility and call OnHiddenChanged.
	/// </summary>
	public class FragmentManager : Java.Lang.Object
	{
		public interface IBackStackEntry : Android.Runtime.IJavaObject
		{
			string Name { get; }
		}

		readonly FragmentActivity activity;
		readonly List<Action> pending = new List<Action> ();
		bool executing, destroyed;
		int state;

		/// <summary>The state the fragments are moved to: the activity's.</summary>
		internal int CurrentState { get { return state; } }

		/// <summary>The fragments added, in the order they were added.</summary>
		internal readonly List<Fragment> Added = new List<Fragment> ();

		/// <summary>The fragments the manager holds: added ones and those a back-stack entry keeps.</summary>
		internal readonly List<Fragment> Active = new List<Fragment> ();

		/// <summary>The back stack, the newest entry last.</summary>
		internal readonly List<BackStackRecord> BackStack = new List<BackStackRecord> ();

		internal FragmentManager (FragmentActivity activity)
		{
			this.activity = activity;
		}

		internal FragmentActivity Activity { get { return activity; } }

		public FragmentTransaction BeginTransaction ()
		{
			return new BackStackRecord (this);
		}

		public int BackStackEntryCount { get { return BackStack.Count; } }

		public IBackStackEntry GetBackStackEntryAt (int index)
		{
			return BackStack [index];
		}

		public Fragment FindFragmentById (int id)
		{
			return Enumerable.Reverse (Added).FirstOrDefault (f => f.FragmentId == id)
				?? Enumerable.Reverse (Active).FirstOrDefault (f => f.FragmentId == id);
		}

		public Fragment FindFragmentByTag (string tag)
		{
			if (tag == null)
				return null;
			return Enumerable.Reverse (Added).FirstOrDefault (f => f.Tag == tag)
				?? Enumerable.Reverse (Active).FirstOrDefault (f => f.Tag == tag);
		}

		/// <summary>Pops the newest back-stack entry when the queue runs.</summary>
		public void PopBackStack ()
		{
			Enqueue (() => PopBackStackState ());
		}

		/// <summary>
		/// PopBackStackImmediate is internal in this stub, so only OnBackPressed can use it. The
		/// support library's FragmentManager makes it public; there it also runs the queue first
		/// and pops the newest entry at once.
		/// </summary>
		internal bool PopBackStackImmediate ()
		{
			ExecutePendingTransactions ();
			return PopBackStackState ();
		}

		bool PopBackStackState ()
		{
			if (BackStack.Count == 0)
				return false;
			var record = BackStack [BackStack.Count - 1];
			BackStack.RemoveAt (BackStack.Count - 1);
			record.PopFromBackStack ();
			return true;
		}

		/// <summary>Runs the queued transactions now, on the main thread; true if there were any.</summary>
		public bool ExecutePendingTransactions ()
		{
			if (executing)
				throw new Java.Lang.IllegalStateException ("Recursive entry to executePendingTransactions");
			if (!Looper.MainLooper.IsCurrentThread)
				throw new Java.Lang.IllegalStateException ("Must be called from main thread of process");
			var didSomething = false;
			while (true) {
				Action[] actions;
				lock (pending) {
					if (pending.Count == 0)
						break;
					actions = pending.ToArray ();
					pending.Clear ();
				}
				executing = true;
				try {
					foreach (var action in actions)
						action ();
				} finally {
					executing = false;
				}
				didSomething = true;
			}
			return didSomething;
		}

		internal void Enqueue (Action action)
		{
			if (destroyed)
				throw new Java.Lang.IllegalStateException ("Activity has been destroyed");
			lock (pending) {
				pending.Add (action);
				if (pending.Count == 1)
					Looper.MainLooper.Post (() => {
						if (!destroyed)
							ExecutePendingTransactions ();
					});
			}
		}

		internal void AddBackStackState (BackStackRecord record)
		{
			BackStack.Add (record);
		}

		void MakeActive (Fragment f)
		{
			if (!Active.Contains (f))
				Active.Add (f);
		}

		internal void AddFragment (Fragment f, bool moveToStateNow)
		{
			MakeActive (f);
			if (Added.Contains (f))
				throw new Java.Lang.IllegalStateException ("Fragment already added: " + f);
			Added.Add (f);
			f.Added = true;
			f.Removing = false;
			if (moveToStateNow)
				MoveToState (f, state);
		}

		internal void RemoveFragment (Fragment f)
		{
			var inactive = f.BackStackNesting <= 0;
			Added.Remove (f);
			f.Added = false;
			f.Removing = true;
			MoveToState (f, inactive ? Fragment.Initializing : Fragment.Created);
		}

		internal void HideFragment (Fragment f)
		{
			if (f.Hidden)
				return;
			f.Hidden = true;
			if (f.View != null)
				f.View.Visibility = ViewStates.Gone;
			f.OnHiddenChanged (true);
		}

		internal void ShowFragment (Fragment f)
		{
			if (!f.Hidden)
				return;
			f.Hidden = false;
			if (f.View != null)
				f.View.Visibility = ViewStates.Visible;
			f.OnHiddenChanged (false);
		}

		/// <summary>Moves the manager and every fragment it holds to the state (the activity's).</summary>
		internal void MoveToState (int newState)
		{
			state = newState;
			foreach (var f in Active.ToList ())
				MoveToState (f, newState);
		}

		internal void Destroy ()
		{
			ExecutePendingTransactions ();
			MoveToState (Fragment.Initializing);
			destroyed = true;
		}

		internal void MoveToState (Fragment f, int newState)
		{
			if (!f.Added && newState > Fragment.Created)
				newState = Fragment.Created;
			if (f.Removing && newState > f.State)
				newState = f.State;
			if (f.State < newState) {
				if (f.State == Fragment.Initializing) {
					f.Attach (this);
					f.OnAttach (activity);
					// In this stub, OnCreate, OnCreateView, OnViewCreated and OnActivityCreated
					// always get null as saved state. The support library passes the bundle saved
					// for the fragment when an activity is re-created, and null only on a first
					// creation.
					f.OnCreate (null);
					if (f.FromLayout) {
						f.View = f.OnCreateView (f.GetLayoutInflater (null), null, null);
						if (f.View != null) {
							if (f.Hidden)
								f.View.Visibility = ViewStates.Gone;
							f.OnViewCreated (f.View, null);
						}
					}
					f.State = Fragment.Created;
				}
				if (f.State == Fragment.Created && newState > Fragment.Created) {
					if (!f.FromLayout) {
						ViewGroup container = null;
						if (f.ContainerId != 0) {
							container = activity.FindViewById (f.ContainerId) as ViewGroup;
							if (container == null)
								throw new ArgumentException (string.Format ("No view found for id 0x{0:x} for fragment {1}", f.ContainerId, f));
						}
						f.Container = container;
						f.View = f.OnCreateView (f.GetLayoutInflater (null), container, null);
						if (f.View != null) {
							if (container != null)
								container.AddView (f.View);
							if (f.Hidden)
								f.View.Visibility = ViewStates.Gone;
							f.OnViewCreated (f.View, null);
						}
					}
					f.OnActivityCreated (null);
					f.State = Fragment.ActivityCreated;
				}
				if ((f.State == Fragment.ActivityCreated || f.State == Fragment.Stopped) && newState > Fragment.Stopped) {
					f.OnStart ();
					f.State = Fragment.Started;
				} else if (f.State == Fragment.ActivityCreated && newState == Fragment.Stopped)
					f.State = Fragment.Stopped;
				if (f.State == Fragment.Started && newState > Fragment.Started) {
					f.PerformResume ();
					f.State = Fragment.Resumed;
				}
			} else if (f.State > newState) {
				if (f.State == Fragment.Resumed) {
					f.PerformPause ();
					f.State = Fragment.Started;
				}
				if (f.State == Fragment.Started && newState < Fragment.Started) {
					f.OnStop ();
					f.State = Fragment.Stopped;
				}
				if (f.State == Fragment.Stopped && newState < Fragment.Stopped)
					f.State = Fragment.ActivityCreated;
				if (f.State == Fragment.ActivityCreated && newState < Fragment.ActivityCreated) {
					f.OnDestroyView ();
					if (f.View != null && f.Container != null)
						f.Container.RemoveView (f.View);
					f.Container = null;
					f.View = null;
					f.State = Fragment.Created;
				}
				if (f.State == Fragment.Created && newState < Fragment.Created) {
					f.OnDestroy ();
					f.OnDetach ();
					f.State = Fragment.Initializing;
					Active.Remove (f);
					Added.Remove (f);
					f.Reset ();
				}
			}
		}

		/// <summary>
		/// The &lt;fragment android:name="..." android:id="..."/&gt; tag of a layout: the fragment with that id
		/// (or tag, or the parent's id) in the hosting manager, or a new one of that type added from the layout
		/// and moved to the manager's state; its view stands in the layout.
		/// </summary>
		internal static View InflateFragmentTag (LayoutInflater inflater, string name, int id, string tag, ViewGroup parent)
		{
			var manager = inflater.FragmentManager as FragmentManager;
			if (manager == null && parent != null && parent.Context is FragmentActivity)
				manager = ((FragmentActivity)parent.Context).SupportFragmentManager;
			if (manager == null)
				throw new InvalidOperationException ("A <fragment> tag needs a FragmentActivity to host it: " + name);
			var containerId = parent == null ? 0 : parent.Id;
			if (id == 0 && tag == null && containerId == 0)
				throw new ArgumentException ("Must specify unique android:id, android:tag, or have a parent with an id for " + name);
			var fragment = id != 0 ? manager.FindFragmentById (id) : null;
			if (fragment == null && tag != null)
				fragment = manager.FindFragmentByTag (tag);
			if (fragment == null && containerId != 0)
				fragment = manager.FindFragmentById (containerId);
			if (fragment == null) {
				fragment = (Fragment)Activator.CreateInstance (FragmentType (name));
				fragment.FromLayout = true;
				fragment.FragmentId = id != 0 ? id : containerId;
				fragment.ContainerId = containerId;
				fragment.Tag = tag;
				fragment.InLayout = true;
				fragment.Manager = manager;
				manager.AddFragment (fragment, true);
			} else if (fragment.InLayout)
				throw new ArgumentException (string.Format ("Duplicate id 0x{0:x}, tag {1}, or parent id 0x{2:x} with another fragment for {3}", id, tag, containerId, name));
			else {
				fragment.InLayout = true;
				manager.MoveToState (fragment, manager.state);
			}
			if (fragment.View == null)
				throw new Java.Lang.IllegalStateException ("Fragment " + name + " did not create a view.");
			if (id != 0)
				fragment.View.Id = id;
			return fragment.View;
		}

		static Type FragmentType (string name)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				var type = assembly.GetType (name);
				if (type != null)
					return type;
			}
			throw new ArgumentException ("No fragment class " + name + ".");
		}

#pragma warning disable CA2255 // the stand-in's own assembly hooks the inflater as it loads
		[ModuleInitializer]
#pragma warning restore CA2255
		internal static void HookFragmentTag ()
		{
			LayoutInflater.FragmentTag = InflateFragmentTag;
		}
	}

	public abstract class FragmentTransaction : Java.Lang.Object
	{
		public abstract FragmentTransaction Add (Fragment fragment, string tag);

		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment);

		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment, string tag);

		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment);

		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag);

		public abstract FragmentTransaction Remove (Fragment fragment);

		public abstract FragmentTransaction Hide (Fragment fragment);

		public abstract FragmentTransaction Show (Fragment fragment);

		public abstract FragmentTransaction AddToBackStack (string name);

		public abstract FragmentTransaction DisallowAddToBackStack ();

		public abstract int Commit ();

		public abstract int CommitAllowingStateLoss ();
	}

	/// <summary>A transaction: its operations run in order when committed and the queue runs; a back-stack entry reverses them when popped.</summary>
	internal sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
	{
		enum Cmd { Add, Replace, Remove, Hide, Show }

		sealed class Op
		{
			public Cmd Cmd;
			public Fragment Fragment;
			public List<Fragment> Removed;
		}

		readonly FragmentManager manager;
		readonly List<Op> ops = new List<Op> ();
		bool addToBackStack, allowAddToBackStack = true, committed;

		internal BackStackRecord (FragmentManager manager)
		{
			this.manager = manager;
		}

		public string Name { get; private set; }

		FragmentTransaction AddOp (int containerViewId, Fragment fragment, string tag, Cmd cmd)
		{
			fragment.Manager = manager;
			if (tag != null) {
				if (fragment.Tag != null && tag != fragment.Tag)
					throw new Java.Lang.IllegalStateException (string.Format ("Can't change tag of fragment {0}: was {1} now {2}", fragment, fragment.Tag, tag));
				fragment.Tag = tag;
			}
			if (containerViewId != 0) {
				if (fragment.FragmentId != 0 && fragment.FragmentId != containerViewId)
					throw new Java.Lang.IllegalStateException (string.Format ("Can't change container ID of fragment {0}: was {1} now {2}", fragment, fragment.FragmentId, containerViewId));
				fragment.ContainerId = fragment.FragmentId = containerViewId;
			}
			ops.Add (new Op { Cmd = cmd, Fragment = fragment });
			return this;
		}

		public override FragmentTransaction Add (Fragment fragment, string tag)
		{
			return AddOp (0, fragment, tag, Cmd.Add);
		}

		public override FragmentTransaction Add (int containerViewId, Fragment fragment)
		{
			return AddOp (containerViewId, fragment, null, Cmd.Add);
		}

		public override FragmentTransaction Add (int containerViewId, Fragment fragment, string tag)
		{
			return AddOp (containerViewId, fragment, tag, Cmd.Add);
		}

		public override FragmentTransaction Replace (int containerViewId, Fragment fragment)
		{
			return Replace (containerViewId, fragment, null);
		}

		public override FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag)
		{
			if (containerViewId == 0)
				throw new ArgumentException ("Must use non-zero containerViewId");
			return AddOp (containerViewId, fragment, tag, Cmd.Replace);
		}

		public override FragmentTransaction Remove (Fragment fragment)
		{
			ops.Add (new Op { Cmd = Cmd.Remove, Fragment = fragment });
			return this;
		}

		public override FragmentTransaction Hide (Fragment fragment)
		{
			ops.Add (new Op { Cmd = Cmd.Hide, Fragment = fragment });
			return this;
		}

		public override FragmentTransaction Show (Fragment fragment)
		{
			ops.Add (new Op { Cmd = Cmd.Show, Fragment = fragment });
			return this;
		}

		public override FragmentTransaction AddToBackStack (string name)
		{
			if (!allowAddToBackStack)
				throw new Java.Lang.IllegalStateException ("This FragmentTransaction is not allowed to be added to the back stack.");
			addToBackStack = true;
			Name = name;
			return this;
		}

		public override FragmentTransaction DisallowAddToBackStack ()
		{
			if (addToBackStack)
				throw new Java.Lang.IllegalStateException ("This transaction is already being added to the back stack");
			allowAddToBackStack = false;
			return this;
		}

		public override int Commit ()
		{
			// Commit here is just CommitAllowingStateLoss. The support library's Commit throws
			// IllegalStateException once the activity's state has been saved, which is after
			// OnSaveInstanceState and before the activity resumes again; this stub has no such
			// check.
			return CommitAllowingStateLoss ();
		}

		public override int CommitAllowingStateLoss ()
		{
			if (committed)
				throw new Java.Lang.IllegalStateException ("commit already called");
			committed = true;
			manager.Enqueue (Run);
			return addToBackStack ? manager.BackStackEntryCount : -1;
		}

		void BumpBackStackNesting (int amount)
		{
			if (!addToBackStack)
				return;
			foreach (var op in ops) {
				if (op.Fragment != null)
					op.Fragment.BackStackNesting += amount;
				if (op.Removed != null)
					foreach (var r in op.Removed)
						r.BackStackNesting += amount;
			}
		}

		void Run ()
		{
			BumpBackStackNesting (1);
			foreach (var op in ops) {
				var f = op.Fragment;
				switch (op.Cmd) {
				case Cmd.Add:
					manager.AddFragment (f, false);
					break;
				case Cmd.Replace:
					foreach (var old in manager.Added.ToList ()) {
						if (f != null && old.ContainerId != f.ContainerId)
							continue;
						if (old == f) {
							op.Fragment = f = null;
							continue;
						}
						(op.Removed = op.Removed ?? new List<Fragment> ()).Add (old);
						if (addToBackStack)
							old.BackStackNesting++;
						manager.RemoveFragment (old);
					}
					if (f != null)
						manager.AddFragment (f, false);
					break;
				case Cmd.Remove:
					manager.RemoveFragment (f);
					break;
				case Cmd.Hide:
					manager.HideFragment (f);
					break;
				case Cmd.Show:
					manager.ShowFragment (f);
					break;
				}
			}
			manager.MoveToState (manager.CurrentState);
			if (addToBackStack)
				manager.AddBackStackState (this);
		}

		internal void PopFromBackStack ()
		{
			BumpBackStackNesting (-1);
			for (int i = ops.Count - 1; i >= 0; i--) {
				var op = ops [i];
				switch (op.Cmd) {
				case Cmd.Add:
					manager.RemoveFragment (op.Fragment);
					break;
				case Cmd.Replace:
					if (op.Fragment != null)
						manager.RemoveFragment (op.Fragment);
					if (op.Removed != null)
						foreach (var old in op.Removed)
							manager.AddFragment (old, false);
					break;
				case Cmd.Remove:
					manager.AddFragment (op.Fragment, false);
					break;
				case Cmd.Hide:
					manager.ShowFragment (op.Fragment);
					break;
				case Cmd.Show:
					manager.HideFragment (op.Fragment);
					break;
				}
			}
			manager.MoveToState (manager.CurrentState);
		}
	}

	/// <summary>
	/// A fragment shown in a dialog: Show adds it without a container; its dialog (OnCreateDialog, by default a
	/// plain Dialog holding the fragment's view) shows while the fragment is started and is listed in
	/// <see cref="Showing"/>. Dismiss, or the dialog's own dismissal (a button, or back when cancelable), removes it.
	/// </summary>
	public class DialogFragment : Fragment
	{
		/// <summary>The dialog fragments whose dialog is showing, the newest last.</summary>
		public static readonly List<DialogFragment> Showing = new List<DialogFragment> ();

		Dialog dialog;
		bool cancelable = true, showsDialog = true, viewDestroyed, dismissed, shownByMe;

		public DialogFragment () { }

		public DialogFragment (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual Dialog Dialog { get { return dialog; } }

		public bool Cancelable {
			get { return cancelable; }
			set {
				cancelable = value;
				if (dialog != null)
					dialog.Cancelable = value;
			}
		}

		public void Show (FragmentManager manager, string tag)
		{
			dismissed = false;
			shownByMe = true;
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public virtual void Dismiss ()
		{
			Dismiss (false);
		}

		public virtual void DismissAllowingStateLoss ()
		{
			Dismiss (true);
		}

		void Dismiss (bool allowStateLoss)
		{
			if (dismissed)
				return;
			dismissed = true;
			shownByMe = false;
			if (dialog != null) {
				var d = dialog;
				dialog = null;
				d.Dismiss ();
				Showing.Remove (this);
			}
			viewDestroyed = true;
			if (FragmentManager != null) {
				var transaction = FragmentManager.BeginTransaction ().Remove (this);
				if (allowStateLoss)
					transaction.CommitAllowingStateLoss ();
				else
					transaction.Commit ();
			}
		}

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState)
		{
			return new Dialog (Activity);
		}

		public override void OnAttach (Android.App.Activity activity)
		{
			base.OnAttach (activity);
			if (!shownByMe)
				dismissed = false;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			showsDialog = ContainerId == 0;
		}

		internal override LayoutInflater GetLayoutInflater (Bundle savedInstanceState)
		{
			if (showsDialog) {
				dialog = OnCreateDialog (savedInstanceState);
				if (dialog != null)
					dialog.Cancelable = cancelable;
			}
			return base.GetLayoutInflater (savedInstanceState);
		}

		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
			if (!showsDialog || dialog == null)
				return;
			if (View != null) {
				if (View.Parent != null)
					throw new Java.Lang.IllegalStateException ("DialogFragment can not be attached to a container view");
				dialog.SetContentView (View);
			}
			var own = dialog;
			dialog.Dismissed = () => {
				if (own == dialog)
					Showing.Remove (this);
				if (!viewDestroyed)
					Dismiss (true);
			};
		}

		public override void OnStart ()
		{
			base.OnStart ();
			if (dialog != null) {
				viewDestroyed = false;
				dialog.Show ();
				if (!Showing.Contains (this))
					Showing.Add (this);
			}
		}

		public override void OnStop ()
		{
			base.OnStop ();
			if (dialog != null) {
				dialog.Hide ();
				Showing.Remove (this);
			}
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			if (dialog != null) {
				viewDestroyed = true;
				var d = dialog;
				dialog = null;
				d.Dismiss ();
				Showing.Remove (this);
			}
		}

		public override void OnDetach ()
		{
			base.OnDetach ();
			if (!shownByMe && !dismissed)
				dismissed = true;
		}
	}
}
