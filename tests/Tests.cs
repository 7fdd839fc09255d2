// Tests of FAQ-Builder's jobs, driven through MainForm's own handlers and the NewQuestion and
// NewSubject dialogs, each on a fresh FAQBase.mdb made from FAQBase.sql in a temp folder.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using FAQBuilder;

/// <summary>
/// Runs each job in its own fresh temp folder, prints PASS or FAIL for each, and counts both
/// results for the exit code.
/// </summary>
static class Tests
{
	/// <summary>
	/// Reflection needs these flags to reach the private fields and handlers of MainForm and the
	/// dialogs, and MainForm's static connPath.
	/// </summary>
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
	static int passed, failed;
	/// <summary>
	/// This is the current test's temp folder; it is also made the current directory, so relative
	/// base paths resolve inside it.
	/// </summary>
	static string dir;
	/// <summary>
	/// These timers come from Answer. Run disposes them after each test so that one left pending
	/// cannot answer a dialog in a later test.
	/// </summary>
	static System.Collections.Generic.List<Timer> timers = new System.Collections.Generic.List<Timer>();

	/// <summary>
	/// Windows Forms dialogs expect a single-threaded apartment.
	/// </summary>
	[STAThread]
	static int Main()
	{
		Run("tree fills from the base, branches included", TreeFill);
		Run("selecting a question shows its answer", ShowAnswer);
		Run("new topic at the root and under a topic", NewTopic);
		Run("new question with an RTF answer", NewQuestionJob);
		Run("a question needs a topic", QuestionNeedsTopic);
		Run("edit answer saves name and answer", EditAnswer);
		Run("rename saves, an empty name is refused", Rename);
		Run("delete question, and No keeps it", DeleteQuestion);
		Run("delete topic removes its branch", DeleteTopic);
		Run("export saves a copy of the base", Export);
		Run("open another base shows its tree", OpenBase);
		Run("settings saved and restored through faqbuilder.ini", Settings);
		Console.WriteLine(passed + " passed, " + failed + " failed");
		// Any failure gives exit code 1, so a script can tell that the run failed.
		return failed == 0 ? 0 : 1;
	}

	static void Run(string name, Action test)
	{
		// Format "N" writes the GUID as 32 hex digits with no hyphens, so each test gets its own
		// folder.
		dir = Path.Combine(Path.GetTempPath(), "faqtest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		// MainForm opens connPath as a relative path, so "FAQBase.mdb" resolves to the fresh base
		// made below.
		Environment.CurrentDirectory = dir;
		// The ini sits beside the executable rather than in the temp folder, so all tests share
		// it; deleting it keeps window and base settings from leaking between tests.
		File.Delete(IniPath);
		// A null target means connPath is static. It is reset because OpenBase and Settings point
		// it at another file.
		typeof(MainForm).GetField("connPath", Any).SetValue(null, "FAQBase.mdb");
		// The seed rows are a root topic (NodeID 1, "FAQ-Builder") and one question under it
		// (NodeID 2); later counts and indexes assume exactly these two rows.
		MakeBase("FAQBase.mdb", "");
		try
		{
			test();
			passed++;
			Console.WriteLine("PASS " + name);
		}
		catch (Exception e)
		{
			failed++;
			// Handlers called through reflection wrap their exceptions in
			// TargetInvocationException, so the inner exception is the one reported.
			Console.WriteLine("FAIL " + name + ": " + (e is TargetInvocationException ? e.InnerException : e));
		}
		foreach (Timer t in timers)
			t.Dispose();
		timers.Clear();
		// The forms are copied into a list first, because disposing a form changes
		// Application.OpenForms while it is being enumerated.
		foreach (Form f in Application.OpenForms.Cast())
			f.Dispose();
	}

	/// <summary>
	/// This extension copies the open forms into a List so they can be disposed safely.
	/// </summary>
	static System.Collections.Generic.List<Form> Cast(this FormCollection forms)
	{
		System.Collections.Generic.List<Form> list = new System.Collections.Generic.List<Form>();
		foreach (Form f in forms)
			list.Add(f);
		return list;
	}

	static string IniPath
	{
		// The path is built from the executable's folder, not the current directory, so it stays
		// the same across tests.
		get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "faqbuilder.ini"); }
	}

	// ---- helpers ----

	static void MakeBase(string file, string extraSql)
	{
		// The schema script lives beside the test binary, not in the temp folder.
		string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FAQBase.sql"));
		// extraSql is appended so that it runs after the schema and seed rows in the same command.
		Sql(file, sql + extraSql);
	}

	static object Sql(string file, string sql)
	{
		// SQLite creates the file if it is missing, which is how MakeBase makes a new base.
		using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(dir, file)))
		{
			c.Open();
			SqliteCommand cmd = c.CreateCommand();
			cmd.CommandText = sql;
			// This returns the first column of the first row, or null when the SQL yields no rows.
			return cmd.ExecuteScalar();
		}
	}

	static long Count(string where)
	{
		// COUNT(*) comes back as a long, which is why the expected counts are written as 1L, 2L
		// and so on.
		return (long)Sql("FAQBase.mdb", "SELECT COUNT(*) FROM FAQTable WHERE " + where);
	}

	static MainForm Open()
	{
		MainForm form = new MainForm();
		form.Show();
		// Pumping messages once lets the form's load and first tree fill run before the test looks
		// at the tree.
		Application.DoEvents();
		return form;
	}

	static T Get<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, Any).GetValue(o);
	}

	static object Call(object o, string method, params object[] args)
	{
		return o.GetType().GetMethod(method, Any).Invoke(o, args);
	}

	static void Click(object form, string handler)
	{
		// Handlers get a null sender, as when they are called from code rather than from a
		// control.
		Call(form, handler, null, EventArgs.Empty);
	}

	static TreeView Tree(MainForm form)
	{
		return Get<TreeView>(form, "treeContents");
	}

	/// <summary>Answers the next modal window (dialog or message box) once it is up, the topmost one if several are.</summary>
	static void Answer(Action<Form> act)
	{
		// A Windows Forms timer ticks on the UI thread even inside the message loop of a modal
		// dialog. So Answer must be set up before the call that blocks, and act runs while that
		// dialog is open.
		Timer timer = new Timer();
		timers.Add(timer);
		timer.Interval = 50;
		timer.Tick += delegate
		{
			Form top = null;
			// The last visible modal form in OpenForms order is taken as the topmost one.
			foreach (Form f in Application.OpenForms)
				if (f.Modal && f.Visible)
					top = f;
			if (top != null)
			{
				// Stopping first makes the answer one-shot, even if act opens yet another window.
				timer.Stop();
				act(top);
			}
		};
		timer.Start();
	}

	/// <summary>Does act, answers the message box it brings up with result and returns that box's title.</summary>
	static string Box(DialogResult result, Action act)
	{
		string title = null;
		Answer(delegate(Form f) { title = f.Text; f.DialogResult = result; });
		act();
		// The title is already set here, because act returns only after the box has been answered
		// and closed.
		return title;
	}

	/// <summary>Opens other.mdb, whose root is "Other base", through the File menu's Open.</summary>
	static void OpenOther(MainForm form)
	{
		// The renamed root lets the tree show which base is loaded.
		MakeBase("other.mdb", "UPDATE FAQTable SET NodeName = 'Other base' WHERE NodeID = 1;");
		// The dialog answer is queued before the Open handler shows the dialog.
		File_(form, Path.Combine(dir, "other.mdb"));
		Click(form, "mItImport_Activate");
	}

	static void Subject(string name)
	{
		Answer(delegate(Form f)
		{
			// This writes into the dialog's private text box, just as typing would.
			Get<TextBox>(f, "txtSubject").Text = name;
			f.DialogResult = DialogResult.OK;
		});
	}

	static void Question(string name, string answer)
	{
		Answer(delegate(Form f)
		{
			Get<TextBox>(f, "txtQuestion").Text = name;
			Get<RichTextBox>(f, "richAnswer").Text = answer;
			// Clicking the dialog's own OK handler runs its save path instead of only setting
			// DialogResult.
			Click(f, "toolOK_Activate");
		});
	}

	/// <summary>Fills in and confirms the form's next file dialog; Mono draws it as a form of its own.
	/// The dialogs start in the test's folder, not in one Mono remembers from an earlier run.</summary>
	static void File_(MainForm form, string path)
	{
		Get<FileDialog>(form, "openBase").InitialDirectory = dir;
		Get<FileDialog>(form, "saveBase").InitialDirectory = dir;
		Answer(delegate(Form f)
		{
			// The file-name box is the editable combo, the one in DropDown style.
			ComboBox name = Find<ComboBox>(f, delegate(ComboBox c) { return c.DropDownStyle == ComboBoxStyle.DropDown; });
			name.Text = path;
			Button ok = Find<Button>(f, delegate(Button b) { return b.DialogResult == DialogResult.None && (b.Text.Contains("Open") || b.Text.Contains("Save")); });
			// Saving over an existing file brings up an overwrite prompt, so a second answer is
			// queued before the click.
			if (ok.Text.Contains("Save") && File.Exists(path))
				Answer(delegate(Form box) { box.DialogResult = DialogResult.OK; }); // overwrite it
			ok.PerformClick();
		});
	}

	/// <summary>
	/// A depth-first search that returns the first match in control order, or null if nothing
	/// matches.
	/// </summary>
	static T Find<T>(Control parent, Predicate<T> match) where T : Control
	{
		foreach (Control c in parent.Controls)
		{
			T hit = c as T;
			if (hit != null && match(hit))
				return hit;
			hit = Find<T>(c, match);
			if (hit != null)
				return hit;
		}
		return null;
	}

	static void Check(bool condition, string what)
	{
		if (!condition)
			throw new Exception(what);
	}

	static void Equal(object expected, object actual, string what)
	{
		// object.Equals compares boxed values by type as well, so 4 and 4L are unequal; that is
		// why IDs read from SQL are cast to int.
		if (!Equals(expected, actual))
			throw new Exception(what + ": expected <" + expected + ">, got <" + actual + ">");
	}

	// ---- jobs ----

	static void TreeFill()
	{
		// These rows get NodeIDs 3 and 4: Sub is a topic (type 1) under the root, and Deep is a
		// question (type 0) under Sub.
		Sql("FAQBase.mdb", "INSERT INTO FAQTable (ParentID, NodeName, NodeType, AnswerText) VALUES (1, 'Sub', 1, ''), (3, 'Deep', 0, '');");
		TreeView tree = Tree(Open());
		Equal(1, tree.Nodes.Count, "roots");
		TreeNode root = tree.Nodes[0];
		Equal("FAQ-Builder", root.Text, "root");
		// Image 0 marks a topic and image 1 a question.
		Equal(0, root.ImageIndex, "topic image");
		Equal(2, root.Nodes.Count, "children");
		Equal(1, root.Nodes[0].ImageIndex, "question image");
		Equal("Deep", root.Nodes[1].Nodes[0].Text, "grandchild");
		Equal(4, root.Nodes[1].Nodes[0].Tag, "NodeID in Tag");
	}

	static void ShowAnswer()
	{
		MainForm form = Open();
		TreeView tree = Tree(form);
		RichTextBox answer = Get<RichTextBox>(form, "FAQTextBox");
		tree.SelectedNode = tree.Nodes[0].Nodes[0];
		// The seed question's answer holds this text.
		Check(answer.Text.Contains("Выберите тему"), "answer shown: " + answer.Text);
		tree.SelectedNode = tree.Nodes[0];
		Equal("", answer.Text.Trim(), "a topic has no answer");
	}

	static void NewTopic()
	{
		MainForm form = Open();
		TreeView tree = Tree(form);
		// With nothing selected, the new topic goes in as a root, with ParentID 0.
		tree.SelectedNode = null;
		Subject("Root2");
		Click(form, "menuItem_NewSubj_Click");
		Equal(2, tree.Nodes.Count, "root added");
		Equal(1L, Count("NodeName = 'Root2' AND ParentID = 0 AND NodeType = 1"), "root row");
		// The tree Tag holds an int, while SQL returns a long, hence the double cast.
		Equal((int)(long)Sql("FAQBase.mdb", "SELECT NodeID FROM FAQTable WHERE NodeName = 'Root2'"), tree.Nodes[1].Tag, "@@IDENTITY");
		tree.SelectedNode = tree.Nodes[1];
		Subject("Child");
		Click(form, "menuItem_NewSubj_Click");
		Equal("Child", tree.Nodes[1].Nodes[0].Text, "child node");
		Equal(1L, Count("NodeName = 'Child' AND ParentID = " + tree.Nodes[1].Tag), "child row");
		Equal((int)(long)Sql("FAQBase.mdb", "SELECT NodeID FROM FAQTable WHERE NodeName = 'Child'"), tree.Nodes[1].Nodes[0].Tag, "@@IDENTITY");
		Subject("");
		Click(form, "menuItem_NewSubj_Click");
		// Two seed rows plus Root2 and Child make 4 rows, so the empty name added none.
		Equal(4L, Count("1 = 1"), "an empty name adds nothing");
	}

	static void NewQuestionJob()
	{
		MainForm form = Open();
		TreeView tree = Tree(form);
		tree.SelectedNode = tree.Nodes[0];
		Question("Q?", "Answer text");
		Click(form, "menuItem_NewQuest_Click");
		TreeNode node = tree.SelectedNode;
		Equal("Q?", node.Text, "new node selected");
		Equal(1, node.ImageIndex, "question image");
		string rtf = (string)Sql("FAQBase.mdb", "SELECT AnswerText FROM FAQTable WHERE NodeType = 0 AND ParentID = 1 AND NodeID = " + node.Tag);
		// The answer is stored as RTF, not as plain text.
		Check(rtf.StartsWith(@"{\rtf") && rtf.Contains("Answer text"), "RTF saved: " + rtf);
		Check(Get<RichTextBox>(form, "FAQTextBox").Text.Contains("Answer text"), "answer shown");
		form.Close();
		// After a restart the tree is read back from the file, and the new question follows the
		// seed question at index 1.
		Equal("Q?", Tree(Open()).Nodes[0].Nodes[1].Text, "still there after a restart");
		// A selection over two fonts has no SelectionFont; each font button still gives it one font.
		NewQuestion dialog = new NewQuestion();
		dialog.Show();
		RichTextBox rich = Get<RichTextBox>(dialog, "richAnswer");
		foreach (string handler in new string[] { "toolBold_Activate", "toolItalic_Activate", "toolUnderline_Activate",
			"toolFontBox_Click", "toolSizeBox_Click", "toolMSSS_Activate", "toolTNR_Activate" })
		{
			rich.Text = "hello world";
			rich.Select(0, 5);
			// The first word gets a different font, so selecting all 11 characters spans two
			// fonts.
			rich.SelectionFont = new System.Drawing.Font("Liberation Serif", 20);
			rich.Select(0, 11);
			Click(dialog, handler);
			Check(rich.SelectionFont != null, handler + " on a mixed selection");
		}
	}

	static void QuestionNeedsTopic()
	{
		MainForm form = Open();
		TreeView tree = Tree(form);
		tree.SelectedNode = tree.Nodes[0].Nodes[0];
		Equal("Ошибка создания вопроса", Box(DialogResult.OK, delegate { Click(form, "menuItem_NewQuest_Click"); }), "refused under a question");
		tree.SelectedNode = null;
		Equal("Ошибка создания вопроса", Box(DialogResult.OK, delegate { Click(form, "menuItem_NewQuest_Click"); }), "refused without a topic");
		// Neither refusal wrote a row; only the two seed rows remain.
		Equal(2L, Count("1 = 1"), "rows");
	}

	static void EditAnswer()
	{
		MainForm form = Open();
		TreeView tree = Tree(form);
		tree.SelectedNode = tree.Nodes[0].Nodes[0];
		Question("Edited?", "New answer");
		Click(form, "menuItem_EditAnswer_Click");
		Equal("Edited?", tree.SelectedNode.Text, "node text");
		// NodeID 2 is the seed question being edited.
		Equal("Edited?", Sql("FAQBase.mdb", "SELECT NodeName FROM FAQTable WHERE NodeID = 2"), "NodeName");
		Check(((string)Sql("FAQBase.mdb", "SELECT AnswerText FROM FAQTable WHERE NodeID = 2")).Contains("New answer"), "AnswerText");
		Equal("FAQ-Builder", Sql("FAQBase.mdb", "SELECT NodeName FROM FAQTable WHERE NodeID = 1"), "other rows untouched");
	}

	static void Rename()
	{
		MainForm form = Open();
		TreeNode node = Tree(form).Nodes[0];
		Tree(form).SelectedNode = node;
		Edit(form, "Renamed");
		Equal("Renamed", Sql("FAQBase.mdb", "SELECT NodeName FROM FAQTable WHERE NodeID = 1"), "renamed");
		Equal("Редактирование имени", Box(DialogResult.OK, delegate { Edit(form, ""); }), "message");
		Equal("Renamed", Sql("FAQBase.mdb", "SELECT NodeName FROM FAQTable WHERE NodeID = 1"), "kept");
		Equal("Renamed", node.Text, "node keeps its name");
	}

	/// <summary>Opens the label editor as F2 does, types a name into it and leaves it.</summary>
	static void Edit(MainForm form, string label)
	{
		Click(form, "mItEditSubj_Activate");
		Application.DoEvents();
		Find<TextBox>(Tree(form), delegate(TextBox t) { return t.Visible; }).Text = label;
		// EndEdit(false) commits the label edit instead of cancelling it, which lets the form's
		// label-edit handler save or refuse the new name.
		Tree(form).SelectedNode.EndEdit(false);
		Application.DoEvents();
	}

	static void DeleteQuestion()
	{
		MainForm form = Open();
		TreeView tree = Tree(form);
		tree.SelectedNode = tree.Nodes[0].Nodes[0];
		// No is answered first, so the row and the node must both survive.
		Box(DialogResult.No, delegate { Click(form, "menuItem_Delete_Click"); });
		Equal(1L, Count("NodeID = 2"), "No keeps the row");
		Equal(1, tree.Nodes[0].Nodes.Count, "No keeps the node");
		Equal("Удаление вопроса", Box(DialogResult.Yes, delegate { Click(form, "menuItem_Delete_Click"); }), "asked about a question");
		Equal(0L, Count("NodeID = 2"), "row deleted");
		Equal(0, tree.Nodes[0].Nodes.Count, "node removed");
		Equal(1L, Count("NodeID = 1"), "topic kept");
	}

	static void DeleteTopic()
	{
		// This adds Sub (3), Deep (4) and Deep2 (5) under the root, and Other (6) as a second
		// root. Deleting the root should remove NodeIDs 1 to 5 and leave one row.
		Sql("FAQBase.mdb", "INSERT INTO FAQTable (ParentID, NodeName, NodeType, AnswerText) VALUES (1, 'Sub', 1, ''), (3, 'Deep', 0, ''), (3, 'Deep2', 0, ''), (0, 'Other', 1, '');");
		MainForm form = Open();
		TreeView tree = Tree(form);
		tree.SelectedNode = tree.Nodes[0];
		Equal("Удаление темы", Box(DialogResult.Yes, delegate { Click(form, "menuItem_Delete_Click"); }), "asked about a topic");
		Equal(1L, Count("1 = 1"), "branch deleted from the file");
		Equal("Other", Sql("FAQBase.mdb", "SELECT NodeName FROM FAQTable"), "other topic kept");
		Equal(1, tree.Nodes.Count, "branch removed from the tree");
	}

	static void Export()
	{
		MainForm form = Open();
		string copy = Path.Combine(dir, "copy.mdb");
		File_(form, copy);
		Click(form, "mItExport_Activate");
		Check(File.Exists(copy), "copy written");
		// Base64 turns the byte contents into strings, so Equal can compare them and print them.
		Equal(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(dir, "FAQBase.mdb"))), Convert.ToBase64String(File.ReadAllBytes(copy)), "same bytes");
		File_(form, Path.Combine(dir, "FAQBase.mdb"));
		Click(form, "mItExport_Activate");
		// Exporting onto the open base itself must leave its two rows in place.
		Equal(2L, Count("1 = 1"), "a copy onto the open base keeps it");
	}

	static void OpenBase()
	{
		MainForm form = Open();
		OpenOther(form);
		Equal("Other base", Tree(form).Nodes[0].Text, "tree of the opened base");
		new FileStream(Path.Combine(dir, "other.mdb"), FileMode.Open, FileAccess.Write).Close(); // not held open
		Tree(form).SelectedNode = Tree(form).Nodes[0];
		Subject("In other");
		Click(form, "menuItem_NewSubj_Click");
		// The count comes from other.mdb, so the topic had to be written to the base opened last.
		Equal(1L, (long)Sql("other.mdb", "SELECT COUNT(*) FROM FAQTable WHERE NodeName = 'In other'"), "work goes to the opened base");
	}

	static void Settings()
	{
		MainForm form = Open();
		OpenOther(form);
		form.Location = new System.Drawing.Point(30, 40);
		form.Size = new System.Drawing.Size(640, 480);
		// Closing the form writes the window position, window size and open base path to the ini.
		form.Close();
		Check(File.Exists(IniPath), "faqbuilder.ini written next to the exe");
		// connPath is reset, so the restored base can only come from the ini.
		typeof(MainForm).GetField("connPath", Any).SetValue(null, "FAQBase.mdb");
		form = new MainForm();
		Equal(new System.Drawing.Point(30, 40), form.Location, "location");
		// Location and size are already restored by the constructor, before Show.
		Equal(new System.Drawing.Size(640, 480), form.Size, "size");
		form.Show();
		Equal("Other base", Tree(form).Nodes[0].Text, "last opened base");
	}
}
