/*
 * A modal Windows Forms dialog that signs the user in to a remote service, lists the account's
 * uploaded games and uploads the open project with its metadata and images. When the form loads,
 * login status is fetched on a ProgressDialog worker. OnLoginStatusLoaded then sets loggedIn, and
 * Refresh shows either the login group or the account group and enables the other controls to
 * match. After a successful status fetch, RefreshGameList fills the list and copies the entry
 * whose id equals the project id into the form, setting currentStatus, inspectionStatus and
 * gameNumber. Publish archives the project to a temp file, posts it as multipart data from a
 * worker thread, then reloads the list. Each server call sends Settings.Default.LoginToken in a
 * header, so the fetched data depends on a prior login.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Newtonsoft.Json.Linq;
using Ookii.Dialogs;
using Actions;
using Core;
using Dialogs;
using GameData;
using Localization;
using App.Sheets.Translation;
using Creator.Properties;

namespace Creator
{
public class PublishDialog : Form
{
	/// <summary>
	/// Path of a newly chosen square icon; null means no icon file is attached on upload. It is
	/// reset to null whenever the matching game is reloaded from the server.
	/// </summary>
	string iconSquarePath;
	string iconHorizontalPath;
	/// <summary>
	/// One slot per header picture box, pbHeader1 to pbHeader4 in order; slot i is uploaded under
	/// the field name StringTable.rrr() followed by i + 1.
	/// </summary>
	string[] headerImagePaths = new string[4];
	/// <summary>
	/// Set from the upload response when it carries the StringTable.rrx() field, then opened after
	/// a successful publish.
	/// </summary>
	string inspectionUrl;
	/// <summary>
	/// Level index into statusLevels (0 to 3). It starts at 3, so before any game is loaded the
	/// level list runs from index 1 to 3. It later holds the server's level for this project or the
	/// level just published.
	/// </summary>
	int currentStatus = 3;
	/// <summary>
	/// Server number of the matching game; -1 until one is loaded, and buttonInspection_Click does
	/// nothing while it stays negative.
	/// </summary>
	long gameNumber = -1;
	/// <summary>
	/// Maps each localized level name to its number, 0 to 3. cbLevel shows these names, and the
	/// selected name is mapped back to the number that is sent.
	/// </summary>
	Dictionary<string, int> statusLevels = new Dictionary<string, int>() {
		{Strings.Status_Live,0},
		{Strings.Status_OpenBeta,1},
		{Strings.Status_ClosedBeta,2},
		{Strings.Status_Test,3}
	};
	/// <summary>
	/// Taken from statusLevels.Keys, so statusNames[i] is used as the name of level i. This holds
	/// while the key order matches the values 0 to 3.
	/// </summary>
	List<string> statusNames;

	NekoInspectionStatus inspectionStatus;
	/// <summary>
	/// Percentage shown by the progress dialog. The upload callback writes it and the polling loop
	/// in Publish reads it.
	/// </summary>
	int uploadProgress;
	bool loggedIn = false;
	JsonArray games;

	/// <summary>
	/// 必要な設計者変数です。
	/// </summary>
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Button buttonOK;
	private System.Windows.Forms.Button buttonCancel;
	private System.Windows.Forms.GroupBox postGroup;
	private System.Windows.Forms.TextBox textAccount;
	private System.Windows.Forms.Label labelAccount;
	private System.Windows.Forms.TextBox tbPassword;
	private System.Windows.Forms.Label labelPassword;
	private System.Windows.Forms.Button buttonLogin;
	private System.Windows.Forms.Button buttonEditId;
	private System.Windows.Forms.ListView listEntries;
	private System.Windows.Forms.ColumnHeader chNo;
	private System.Windows.Forms.ColumnHeader chTitle;
	private System.Windows.Forms.TextBox tbId;
	private System.Windows.Forms.Label labelLanguage;
	private System.Windows.Forms.Label labelIconSquare;
	private System.Windows.Forms.PictureBox pbIconSquare;
	private System.Windows.Forms.Label labelSubtitle;
	private System.Windows.Forms.TextBox tbSubtitle;
	private System.Windows.Forms.TextBox tbTitle;
	private System.Windows.Forms.Label labelTitle;
	private System.Windows.Forms.Button buttonRequest;
	private NumericInput numVersion;
	private System.Windows.Forms.Label labelVersionInput;
	private System.Windows.Forms.Label labelVersion;
	private System.Windows.Forms.Label labelPublishedVersion;
	private System.Windows.Forms.TextBox tbVersion;
	private System.Windows.Forms.TextBox tbPublishedVersion;
	private System.Windows.Forms.ColumnHeader chUpdated;
	private System.Windows.Forms.ColumnHeader chVersion;
	private System.Windows.Forms.ColumnHeader chPublishedVersion;
	private System.Windows.Forms.Label labelName;
	private System.Windows.Forms.TextBox tbUserName;
	private System.Windows.Forms.Button buttonLogout;
	private System.Windows.Forms.GroupBox accountGroup;
	private System.Windows.Forms.Button buttonDownloadApk;
	private System.Windows.Forms.TextBox tbDescription;
	private System.Windows.Forms.Label labelDescription;
	private System.Windows.Forms.Button editLanguageButton;
	private System.Windows.Forms.Label labelId;
	private DelimitedComboBox cbGenre;
	private System.Windows.Forms.Label labelLanguageHint;
	private AdvancedRadioButton rbGuestAccount;
	private AdvancedRadioButton rbLoginAccount;
	private System.Windows.Forms.Button defaultButton;
	private System.Windows.Forms.TabControl tabControl;
	private System.Windows.Forms.TabPage tab1;
	private System.Windows.Forms.TabPage tab2;
	private System.Windows.Forms.Label labelIconHorizontal;
	private System.Windows.Forms.PictureBox pbIconHorizontal;
	private System.Windows.Forms.Label labelHeader1;
	private System.Windows.Forms.PictureBox pbHeader1;
	private System.Windows.Forms.Label labelHeader4;
	private System.Windows.Forms.PictureBox pbHeader4;
	private System.Windows.Forms.Label labelHeader3;
	private System.Windows.Forms.PictureBox pbHeader3;
	private System.Windows.Forms.Label labelHeader2;
	private System.Windows.Forms.PictureBox pbHeader2;
	private System.Windows.Forms.Label labelMultiplier;
	private NumericInput numMultiplier;
	private System.Windows.Forms.Label labelGenre;
	private System.Windows.Forms.CheckBox checkTrade;
	private DelimitedComboBox cbLevel;
	private System.Windows.Forms.Label labelLevel;
	private System.Windows.Forms.TextBox textPassword;
	private System.Windows.Forms.Label labelPassword2;
	private System.Windows.Forms.ColumnHeader chStatus;
	private System.Windows.Forms.Label labelReviewComment;
	private System.Windows.Forms.Button buttonInspection;

	public PublishDialog()
	{
		// statusNames must exist before the Load handler uses it to fill cbLevel.
		statusNames = statusLevels.Keys.ToList();
		InitializeComponent();
		editLanguageButton.Text = StringTable.GetString34();
	}

	private void Publish(string category)
	{
		Project session = Project.instance;
		// Publishing stops before any network work when the project's start map cannot be found.
		if (session.FindMap(session.ProjectData.startMapID, (List<MapNode>)null) == null) {
			MessageBox.Show(Strings.Alert_StartPositionEmpty, Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}

		string title = tbTitle.Text.Trim();
		string subtitle = tbSubtitle.Text.Trim();
		string description = tbDescription.Text.Trim();
		// The version input has three decimal places and is sent as an integer in thousandths,
		// e.g. 1.25 becomes 1250.
		int price = (int)(numVersion.Value * 1000.0M);
		// The text of editLanguageButton, which editLanguageButton_Click fills from
		// SetLanguagesDialog, is sent under the StringTable.rrj() field.
		string genre = editLanguageButton.Text;
		string language = (string) cbGenre.SelectedValue;

		string level = cbLevel.SelectedItem.ToString();
		// Throws if no level is selected or if the name is not a key of statusLevels.
		int status = statusLevels[ level ];
		bool hasPassword = !String.IsNullOrEmpty(textPassword.Text);
		// Level 2 is ClosedBeta; that level cannot be published without a password, and it is the
		// only level that sends one.
		if( statusLevels[level] == 2 && ! hasPassword)
		{
			MessageBox.Show( Strings.Publish_PasswordAlert );
			return;
		}
		string password = hasPassword ? textPassword.Text.Trim() : null;

		// These controls stay disabled until RunWorkerCompleted turns them back on, which blocks a
		// second publish during the upload.
		buttonOK.Enabled = false;
		buttonRequest.Enabled = false;
		listEntries.Enabled = false;

		ProgressDialog progress = new ProgressDialog();
		progress.WindowTitle = StringTable.ouk();
		progress.Text = StringTable.oul();
		progress.ShowCancelButton = false;
		progress.ProgressBarStyle = Ookii.Dialogs.ProgressBarStyle.ProgressBar;
		// Runs on the ProgressDialog's worker thread. e.Result ends as 0 on success or as a string
		// (server reply or exception text) on failure.
		progress.DoWork += (s,e)=>
		{
			// GetTempFileName creates an empty file; CreateArchive then writes the archive to that
			// path. The settings path reuses the name with a suffix, so the finally block can
			// delete both.
			string archivePath = System.IO.Path.GetTempFileName();
			string settingsPath = archivePath + StringTable.oeo();
			JObject settings = new JObject();
			// Per-item trade flags from the project data, plus the trade checkbox, are serialized
			// into JSON and sent as a string field.
			JArray items = new JArray(); settings[StringTable.GetString25()] = items;
			settings[StringTable.rrf()] = checkTrade.Checked;
			foreach( network.TGameItem item in Project.instance.ProjectData.items ){
				JObject entry = new JObject();
				entry[StringTable.GetString278()] = item.name;
				entry[StringTable.qqh()] = item.canTrade;
				entry[StringTable.qqi()] = item.canExchangeTrade;
				items.Add( entry );
			}
			// Collects every stream opened for image and settings parts so the finally block can
			// close them after the request has finished or failed.
			List<FileStream> openFiles = new List<FileStream>(); try{
				ProjectArchiver.CreateArchive( Project.instance.ProjectPath, archivePath );
				// The first 5% of progress covers building the archive; the upload fills the
				// remaining 95%.
				progress.ReportProgress( uploadProgress = 5 );

				Uri endpoint = new Uri( new Uri(StringTable.ndl()), StringTable.rrg() );
				using( var archive=File.OpenRead( archivePath ) ){
					using( var client=new HttpClient() ){
						using( var content = new MultipartFormDataContent() ){
							// An infinite timeout lets large archives finish uploading; the
							// request ends only on completion or error.
							client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
							client.DefaultRequestHeaders.Add(StringTable.ouo(), StringTable.oup() + Settings.Default.LoginToken);

							content.Add( new StringContent( Project.instance.ProjectData.id ), StringTable.ouq() );
							content.Add( new StringContent( category ), StringTable.GetString18() );
							content.Add( new StringContent( session.ProjectData.gameType.ToString()), StringTable.rrh() );
							content.Add( new StringContent( title ), StringTable.GetString278() );
							content.Add( new StringContent( subtitle ), StringTable.mxt() );
							content.Add( new StringContent( description ), StringTable.rri() );
							content.Add( new StringContent( genre ), StringTable.rrj() );
							content.Add( new StringContent( price.ToString() ), StringTable.mya() );
							content.Add( new StringContent( language ), StringTable.rrk() );
							content.Add( new StringContent( Project.instance.ProjectData.maxPlayers.ToString()), StringTable.nfa() );
							content.Add( new StringContent( settings.ToString() ), StringTable.rrl() );
							content.Add( new StringContent( numMultiplier.Value.ToString() ), StringTable.rrm() );
							content.Add( new StringContent( status.ToString() ), StringTable.ndr() );
							// Only ClosedBeta (level 2) sends the password field; other levels
							// never send it.
							if( status == 2)
							{
								content.Add( new StringContent( password ), StringTable.mxz());
							}
							content.Add( new StringContent( 1.ToString() ), StringTable.rrn() );

							//アイコン
							if( iconSquarePath != null ){
								var iconSquare = File.OpenRead( iconSquarePath );
								content.Add( new StreamContent( iconSquare ), StringTable.rro(), StringTable.rrp() );
								openFiles.Add( iconSquare );
							}
							if( iconHorizontalPath != null ){
								var iconHorizontal = File.OpenRead( iconHorizontalPath );
								content.Add( new StreamContent( iconHorizontal ), StringTable.rrq(), StringTable.rrp() );
								openFiles.Add( iconHorizontal );
							}
							for( int i=0; i<headerImagePaths.Length; i++ ){
								if( headerImagePaths[i] != null ){
									var header = File.OpenRead( headerImagePaths[i] );
									content.Add( new StreamContent( header ), StringTable.rrr() + (i + 1).ToString(), StringTable.rrp() );
									openFiles.Add( header );
								}
							}
							// If this file cannot be opened, the exception reaches the outer catch
							// and its text becomes the failure message.
							var settingsFile = File.OpenRead( settingsPath );
							content.Add( new StreamContent( settingsFile ), StringTable.rrs() , StringTable.rrt() );
							openFiles.Add( settingsFile );

							// Maps the stream's progress value p, taken as 0 to 100, onto 5 to
							// 100. For example, p = 50 gives 5 + 0.5 × 95 = 52.5, which is
							// truncated to 52.
							content.Add( new ProgressStreamContent(archive,p=>{
								uploadProgress = (int)(5f + p / 100f * 95f );
							}), StringTable.rru(),StringTable.rkk() );

							// The post runs on its own task so that this worker can keep reporting
							// progress while it waits.
							Task.Run(()=>{
								try{
									var response = client.PostAsync( endpoint, content ).Result.Content.ReadAsStringAsync().Result;
									EventCommand result = JsonParser.ToParams( response ) as EventCommand;
									// Success requires a parsed reply whose StringTable.ndr()
									// field is present and non-negative; any other reply is kept
									// as raw text for the error message.
									if ( result != null && result.ass(StringTable.ndr()) && result[StringTable.ndr()].AsInt >= 0 )
									{
										if ( result.ass(StringTable.rrx()) )
										{
											inspectionUrl = result[StringTable.rrx()].AsString;
										}
										e.Result = 0;
									} else {
										e.Result = response;
									}
								}catch(Exception ex){
									e.Result = ex.ToString();
								}
							} );
							// Polls every 100 ms until the task sets e.Result, passing the latest
							// uploadProgress on to the dialog each time.
							while( e.Result == null ){
								System.Threading.Thread.Sleep( 100 );
								progress.ReportProgress( uploadProgress );
							}
						}
					}
				}
			}catch(Exception ex){
				e.Result = ex.ToString();
			}finally{
				// Cleanup failures are ignored so that one failed delete or close does not stop
				// the others.
				try{
					if( File.Exists( archivePath ) ){
						File.Delete( archivePath );
					}
				}catch(Exception ){
				}
				try{
					if( File.Exists( settingsPath ) ){
						File.Delete( settingsPath );
					}
				}catch(Exception ){
				}
				foreach( var file in openFiles ){
					try{
						file?.Close();
					}catch{
					}
				}
			}
		};
		progress.RunWorkerCompleted += (s,e)=>
		{
			// Only an int result of 0 or more counts as success; strings, including exception
			// text, go to the warning branch.
			if( e.Result is int && (int)e.Result >= 0 ){
				MessageBox.Show( this, Localizer.GetInstance().TranslateLocalized(StringTable.rrv(), Array.Empty<object>()), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Information );
				if( !string.IsNullOrEmpty( inspectionUrl ) ){
					Process.Start( StringTable.ouu(), inspectionUrl );
				}
				// Once the upload succeeds, the level just sent becomes the current one. Setting
				// DialogResult closes the modal form with OK.
				currentStatus = status;
				DialogResult = DialogResult.OK;
			} else {
				MessageBox.Show( this, Localizer.GetInstance().TranslateLocalized(StringTable.rrw(), Array.Empty<object>()) + StringTable.GetString33() + e.Result?.ToString(), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			buttonOK.Enabled = true;
			buttonRequest.Enabled = true;
			listEntries.Enabled = true;
			// Passing false reloads the list without overwriting the form fields the user just
			// sent.
			RefreshGameList(false);
		};
		// ShowDialog blocks this method until the worker and the completion handler have run.
		progress.ShowDialog( this );
		Activate();
	}

	/// <summary>
	/// Both publish buttons ask for confirmation first and then differ only in the category string
	/// passed to Publish.
	/// </summary>
	public void OnPublishClick( object sender, EventArgs e )
	{
		if ( new PublishConfirmDialog().ShowDialog() == DialogResult.OK ){
			Publish( StringTable.oum() );
		}
	}

	private void buttonRequest_Click( object sender, EventArgs e )
	{
		if ( new PublishConfirmDialog().ShowDialog() == DialogResult.OK ){
			Publish( StringTable.mvs() );
		}
	}

	//
	// フォーム表示
	//
	private void PublishDialog_Load( object sender, EventArgs e )
	{
		// Level names 1 to currentStatus are listed here. With the default of 3 that gives
		// OpenBeta, ClosedBeta and Test, leaving out Live. RefreshGameList rebuilds the list later
		// once a game is matched.
		cbGenre.Populate();
		for( int i=1; i<=currentStatus; i++ ){
			cbLevel.Items.Add( statusNames[i] );
		}
		RefreshLogin();
		Refresh();
		// Sets the account label text to match the login radio button, which the designer checks
		// by default.
		rbLoginAccount_CheckedChanged( sender, e );
	}

	//
	// ログイン
	//
	private void buttonLogin_Click( object sender, EventArgs e )
	{
		Uri loginUri = new Uri(new Uri(StringTable.ndl()), StringTable.ndm());
		this.buttonLogin.Enabled = false;

		using (WebClient client = new WebClient())
		{
			NameValueCollection values = new NameValueCollection();
			EventCommand request = new EventCommand();
			// The account text is sent under a different field name depending on whether the login
			// or the guest option is chosen.
			if (rbLoginAccount.Checked)
			{
				request[StringTable.GetString278()] = (JsonValue)textAccount.Text;
			}
			else
			{
				request[StringTable.ndn()] = (JsonValue)textAccount.Text;
			}
			request[StringTable.mxz()] = (JsonValue)tbPassword.Text;
			// The JSON request is encrypted with Helpers.EncryptString and posted as one form
			// value.
			values[StringTable.ndo()] = Helpers.EncryptString(request.ToString(), StringTable.ndp());

			try
			{
				byte[] response = client.UploadValues(loginUri, StringTable.ndq(), values);
				JsonValue result = JsonParser.ToParams(Encoding.UTF8.GetString(response));

				if (result == null)
				{
					return;
				}

				// A non-negative StringTable.ndr() field means success; its token is stored and
				// saved so later requests can send it.
				if (result[StringTable.ndr()].AsInt >= 0)
				{
					//トークンを保持
					Settings.Default.LoginToken = result[StringTable.mxy()].AsString;
					Settings.Default.Save();
					RefreshLogin();
					Refresh();
				}
				else
				{
					// Throwing sends a rejected login to the same warning that network and parse
					// errors show.
					throw new Exception();
				}
			}
			catch (Exception )
			{
				MessageBox.Show(StringTable.nds(), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		this.buttonLogin.Enabled = true;
	}

	private void buttonDownloadApk_Click( object sender, EventArgs e )
	{
		// APK download is only allowed once the current level is 0 (Live).
		if ( currentStatus != 0 )
		{
			MessageBox.Show( Strings.GenerateApkLiveAlert, Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			return;
		}

		Uri apkUri = new Uri(new Uri(StringTable.ndl()), StringTable.oun());
		// Sends the version in thousandths, the same encoding Publish uses.
		int version = (int)(numVersion.Value * 1000.0M);

		using( var client = new HttpClient() ){
			using( var content = new MultipartFormDataContent() ){
				client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
				client.DefaultRequestHeaders.Add( StringTable.ouo(), StringTable.oup() + Settings.Default.LoginToken );
				content.Add( new StringContent( Project.instance.ProjectData.id ), StringTable.ouq() );
				content.Add( new StringContent( version.ToString() ), StringTable.mya() );
				try{
					HttpResponseMessage response = client.PostAsync( apkUri, content ).Result;
					if( response.IsSuccessStatusCode ){
						var stream = response.Content.ReadAsStreamAsync().Result;
						// On success the response body overwrites a file with a fixed name in the
						// project folder, and that folder is then opened.
						using( FileStream file = System.IO.File.Create( System.IO.Path.Combine( Project.instance.ProjectPath, StringTable.our() ) ) ){
							stream.CopyTo( file );
						}

						MessageBox.Show( Localizer.GetInstance().TranslateLocalized( StringTable.ous(), Array.Empty<object>() ), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Information );

						Process.Start( StringTable.ouu(), Project.instance.ProjectPath );
					}else{
						// A non-success status is turned into an exception that carries the
						// server's body, so it shows up in the warning message.
						throw new Exception(StringTable.ouv() + response.Content.ReadAsStringAsync().Result);
					}

				}catch(Exception ex){
					MessageBox.Show( Localizer.GetInstance().TranslateLocalized( StringTable.ouw(), Array.Empty<object>() ) + ex.ToString(), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
			}
		}
	}

	//
	// ログイン状態取得
	//
	private void RefreshLogin()
	{
		// The form stays disabled until OnLoginStatusLoaded turns it back on.
		this.Enabled = false;

		ProgressDialog dialog = new ProgressDialog(){
			WindowTitle = StringTable.oux(),
			ShowCancelButton = false,
		};
		dialog.DoWork += FetchGameStatus;
		dialog.RunWorkerCompleted += OnLoginStatusLoaded;
		dialog.ShowDialog( this );
		Activate();
	}

	//
	// 作品一覧更新
	//
	private void RefreshGameList( bool selectOwnGame = true )
	{
		ProgressDialog dialog = new ProgressDialog(){
			WindowTitle = StringTable.oux(),
			ShowCancelButton = false,
		};
		dialog.DoWork += FetchGameList;
		dialog.RunWorkerCompleted += (s, e) =>
		{
			// A null result means the fetch failed or was rejected; the list and fields are then
			// left as they were.
			if (e.Result != null)
			{
				JsonValue result = e.Result as JsonValue;
				games = result[StringTable.mxp()].AsArray;

				listEntries.Items.Clear();
				foreach (JsonValue game in games.AsArray){
					var item = listEntries.Items.Add(game[StringTable.mxs()].AsString);
					item.SubItems.Add(game[StringTable.GetString278()].AsString);
					item.SubItems.Add(Helpers.FormatMilliseconds(game[StringTable.mya()].AsInt, true));
					item.SubItems.Add(Helpers.FormatMilliseconds(game[StringTable.myd()].AsInt, true));
					item.SubItems.Add(Helpers.FromUnixSeconds(game[StringTable.mxm()].AsDouble, true).ToString());
					item.SubItems.Add(((NekoGameStatus)game[StringTable.ndr()].AsInt).ToString());
					item.Tag = game;

					// リストの中から現在開いているプロジェクトと一致するIDを探して
					if (game[StringTable.mxs()].AsString == Project.instance.ProjectData.id & selectOwnGame)
					{
						tbTitle.Text = game[StringTable.GetString278()].AsString;
						tbSubtitle.Text = game[StringTable.mxt()].AsString;
						tbDescription.Text = game[StringTable.rsa()].AsString;
						// The larger of the two stored versions becomes the new input. For
						// example, 1200 and 1500 give 1500 / 1000 = 1.5.
						numVersion.Value = (decimal)Math.Max(game[StringTable.mya()].AsInt, game[StringTable.myd()].AsInt) / 1000.0M;
						ControlExtensions.SelectComboValueSafe(cbGenre, game[StringTable.rrk()].AsString);

						// 公開状態
						currentStatus = game[StringTable.ndr()].AsInt;
						inspectionStatus = (NekoInspectionStatus)game[StringTable.rsb()].AsInt;
						cbLevel.Items.Clear();
						// Rebuilds the choices from level 0 up to the current level, listing Live
						// (0) only once inspectionStatus has reached APPROVED or beyond. For
						// example, current level 2 with REJECTED gives OpenBeta and ClosedBeta.
						for( int i=0; i<=currentStatus; i++ ){
							if( i != 0 || inspectionStatus >= NekoInspectionStatus.APPROVED){
								cbLevel.Items.Add( statusNames[i] );
							}
						}
						NekoGameStatus level = (NekoGameStatus)currentStatus;

						//レビュー状態を画面に表示
						labelReviewComment.Visible = true;
						labelReviewComment.Text = string.Format(Strings.Inspection_Status, ConvertInspectionStatus(inspectionStatus));

						// The inspection button appears only for beta levels whose inspection has
						// not been requested, is being written or was rejected.
						buttonInspection.Visible = (level == NekoGameStatus.ClosedBeta || level == NekoGameStatus.OpenBeta) && (inspectionStatus == NekoInspectionStatus.NOT_REQUESTED || inspectionStatus == NekoInspectionStatus.WRITING || inspectionStatus == NekoInspectionStatus.REJECTED);
						gameNumber = game[StringTable.GetString268()].AsLong;
						//ボタンの活性非活性
						bool enabled = inspectionStatus != NekoInspectionStatus.REQUESTED && !(inspectionStatus == NekoInspectionStatus.INSPECTING);
						buttonRequest.Enabled = enabled;

						textPassword.Enabled = level == NekoGameStatus.ClosedBeta;

						checkTrade.Checked = game[StringTable.rrf()].AsBool;
						ControlExtensions.ClampNumericValue( numMultiplier, (decimal)game[StringTable.rrm()].AsFloat );
						tbPublishedVersion.Text = Helpers.FormatMilliseconds( game[StringTable.myd()].AsInt, true );
						tbVersion.Text = Helpers.FormatMilliseconds( game[StringTable.mya()].AsInt, true );
						editLanguageButton.Text = game[StringTable.rrj()].AsString;
						DisplayThumbnail( game[StringTable.rsc()].AsString, pbIconSquare );
						DisplayThumbnail( game[StringTable.rsd()].AsString, pbIconHorizontal );
						DisplayThumbnail( game[StringTable.rse()][0].AsString, pbHeader1 );
						DisplayThumbnail( game[StringTable.rse()][1].AsString, pbHeader2 );
						DisplayThumbnail( game[StringTable.rse()][2].AsString, pbHeader3 );
						DisplayThumbnail( game[StringTable.rse()][3].AsString, pbHeader4 );
						// Selected paths are cleared so that only images the user picks after this
						// load get uploaded.
						iconSquarePath = null;
						iconHorizontalPath = null;
						for( int i=0; i<headerImagePaths.Length; i++ ){
							headerImagePaths[i] = null;
						}
					}
				}
				// FindString returns -1 when the current level's name is not among the rebuilt
				// items, which leaves nothing selected.
				cbLevel.SelectedIndex = cbLevel.FindString( statusNames[currentStatus] );
				textPassword.Enabled = currentStatus == 2;
				listEntries.Invalidate();
			}
		};
		dialog.ShowDialog( this );
		Activate();
	}

	/// <summary>
	/// Static and run on a worker thread; it sets e.Result only for a parsed reply with a
	/// non-negative StringTable.ndr() field. Errors are swallowed, so the caller sees null.
	/// </summary>
	private static void FetchGameStatus( object sender, DoWorkEventArgs e )
	{
		Uri statusUri = new Uri(new Uri(StringTable.ndl()), StringTable.rry());

		using (WebClient client = new WebClient())
		{
			try
			{
				client.Headers[StringTable.ouo()] = StringTable.oup() + Settings.Default.LoginToken;
				JsonValue result = JsonParser.ToParams(Encoding.UTF8.GetString(client.DownloadData(statusUri)));

				if (result == null)
				{
					return;
				}
				if (result[StringTable.ndr()].AsInt >= 0)
				{
					e.Result = result;
				}
			}
			catch (Exception )
			{
			}
		}
	}

	/// <summary>
	/// Works like FetchGameStatus but reads a different endpoint; RefreshGameList reads the game
	/// array from the result.
	/// </summary>
	private static void FetchGameList( object sender, DoWorkEventArgs e )
	{
		Uri listUri = new Uri(new Uri(StringTable.ndl()), StringTable.rrz());

		using (WebClient client = new WebClient())
		{
			try
			{
				client.Headers[StringTable.ouo()] = StringTable.oup() + Settings.Default.LoginToken;
				JsonValue result = JsonParser.ToParams(Encoding.UTF8.GetString(client.DownloadData(listUri)));

				if (result == null)
				{
					return;
				}
				if (result[StringTable.ndr()].AsInt >= 0)
				{
					e.Result = result;
				}
			}
			catch (Exception )
			{
			}
		}
	}

	string ConvertInspectionStatus(NekoInspectionStatus status)
	{
		// Any value not matched below returns this default text.
		string statusText = StringTable.GetString34();
		switch (status)
		{
			//申請前
			case NekoInspectionStatus.NOT_REQUESTED:
			{
				statusText = Strings.Inspection_Not_Requested;
				break;
			}

			// WRITING shows the same text as NOT_REQUESTED, and PUBLISHED shows the same text as
			// APPROVED.
			case NekoInspectionStatus.WRITING:
			{
				statusText = Strings.Inspection_Not_Requested;
				break;
			}

			case NekoInspectionStatus.REQUESTED:
			{
				statusText = Strings.Inspection_Requested;
				break;
			}

			case NekoInspectionStatus.INSPECTING:
			{
				statusText = Strings.Inspection_Inspecting;
				break;
			}

			case NekoInspectionStatus.REJECTED:
			{
				statusText = Strings.Inspection_Rejected;
				break;
			}

			case NekoInspectionStatus.APPROVED:
			{
				statusText = Strings.Inspection_Approved;
				break;
			}

			case NekoInspectionStatus.PUBLISHED:
			{
				statusText = Strings.Inspection_Approved;
				break;
			}
		}
		return statusText;
	}

	/// <summary>
	/// Downloads the image on the calling thread. Any failure, such as a bad URL or bad image data,
	/// leaves the picture box unchanged.
	/// </summary>
	void DisplayThumbnail( string url, PictureBox pictureBox )
	{
		try{
			using( WebClient client = new WebClient() ){
				using( var stream = new MemoryStream( client.DownloadData( url ) ) ){
					pictureBox.Image = Image.FromStream( stream );
				}
			}
		}catch(Exception ){
		}
	}

	/// <summary>
	/// Runs the base repaint, then applies loggedIn to every control that depends on login; it is
	/// called after each login state change.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();
		tbId.Text = Project.instance.ProjectData.id;

		postGroup.Visible = !loggedIn;
		accountGroup.Visible = loggedIn;
		listEntries.Enabled = loggedIn;
		EditorState.SetChildrenEnabled(tabControl, loggedIn);
		buttonOK.Enabled = loggedIn;
		buttonRequest.Enabled = loggedIn;
		buttonDownloadApk.Enabled = loggedIn;
		buttonInspection.Enabled = loggedIn;
	}

	//ログアウト
	private void buttonLogout_Click(object sender, EventArgs e)
	{
		// Clears the token and the cached form values. Refresh then shows the login group again
		// and disables the editing controls.
		Settings.Default.LoginToken = null;
		listEntries.Items.Clear();
		loggedIn = false;
		tbTitle.Text = StringTable.GetString34();
		tbSubtitle.Text = StringTable.GetString34();
		tbDescription.Text = StringTable.GetString34();
		numVersion.Value = 1.0M;
		tbPublishedVersion.Text = StringTable.GetString34();
		tbVersion.Text = StringTable.GetString34();
		pbIconSquare.Image = null;
		pbIconHorizontal.Image = null;
		pbHeader1.Image = null;
		pbHeader2.Image = null;
		pbHeader3.Image = null;
		pbHeader4.Image = null;
		Refresh();
	}

	//作品ID編集
	private void buttonEditId_Click(object sender, EventArgs e)
	{
		string id = Project.instance.ProjectData.id;
		if (EditorState.PromptText(StringTable.ouy(), ref id) == DialogResult.OK)
		{
			id = id.Trim();
			// An empty id, or one that does not match the pattern from StringTable.ouz(), is
			// dropped without a message.
			if (string.IsNullOrEmpty(id) || !Regex.IsMatch(id, StringTable.ouz()))
			{
				return;
			}

			Project.instance.ProjectData.id = id;
			Project.instance.SaveProject(null);

			// For a new id, levels 1 to 3 are offered and the last (Test) is selected.
			cbLevel.Items.Clear();
			for (int i = 1; i < statusNames.Count(); i++)
			{
				cbLevel.Items.Add(statusNames[i]);
			}
			cbLevel.SelectedIndex = cbLevel.Items.Count - 1;
			Refresh();
		}
	}

	//画像ファイルの設定
	private void btnSelectThumbnail_Click(object sender, EventArgs e)
	{
		using( var dialog = new OpenFileDialog() ){
			dialog.Filter = StringTable.ova();
			if ( dialog.ShowDialog() == DialogResult.OK ){
				try{
					Image image = Image.FromFile( dialog.FileName );
					if( sender == pbIconSquare ){
						SetImageToPictureBox( pbIconSquare, image, ref iconSquarePath, dialog.FileName );
					}else if(sender==pbIconHorizontal ) {
						SetImageToPictureBox( pbIconHorizontal, image, ref iconHorizontalPath, dialog.FileName );
					}else if(sender==pbHeader1 ) {
						SetImageToPictureBox( pbHeader1, image, ref headerImagePaths[0], dialog.FileName );
					}else if(sender==pbHeader2 ) {
						SetImageToPictureBox( pbHeader2, image, ref headerImagePaths[1], dialog.FileName );
					}else if(sender==pbHeader3 ) {
						SetImageToPictureBox( pbHeader3, image, ref headerImagePaths[2], dialog.FileName );
					}else if(sender==pbHeader4 ) {
						SetImageToPictureBox( pbHeader4, image, ref headerImagePaths[3], dialog.FileName );
					}
				}catch{
				}
			}
		}
	}
	void SetImageToPictureBox( PictureBox pictureBox, Image image, ref string path, string fileName )
	{
		// Size limits: 512×512 for the square icon, 828×480 for the horizontal icon and 800×480
		// for headers. An 801×480 header is rejected.
		var limit = pictureBox == pbIconSquare ? new Point(512,512) : pictureBox==pbIconHorizontal ? new Point(828,480) : new Point(800,480);
		if( image.Width > limit.X || image.Height > limit.Y ){
			MessageBox.Show( string.Format(Strings.Publish_LimitSize, image.Width, image.Height) );
			return;
		}
		pictureBox.Image = image;
		// The path is stored only for accepted images, so rejected ones are never uploaded.
		path = fileName;
	}

	//キャンセルを押すとパブリッシュダイアログを閉じる
	private void buttonCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	private void tbPassword_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter)
		{
			// Enter in either login field submits the login. The form's KeyDown event is also
			// wired to this handler.
			buttonLogin_Click(sender, e);
		}
	}

	private void textAccount_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter)
		{
			buttonLogin_Click(sender, e);
		}
	}

	private void editLanguageButton_Click(object sender, EventArgs e)
	{
		SetLanguagesDialog dialog = new SetLanguagesDialog();
		string languages;
		// A null return keeps the current text.
		if ((languages = dialog.SelectLanguages(editLanguageButton.Text)) != null)
		{
			editLanguageButton.Text = languages;
		}
	}

	private void rbLoginAccount_CheckedChanged(object sender, EventArgs e)
	{
		if (rbLoginAccount.Checked)
		{
			labelAccount.Text = rbLoginAccount.Text;
		}
	}

	private void rbGuestAccount_CheckedChanged(object sender, EventArgs e)
	{
		if (rbGuestAccount.Checked)
		{
			labelAccount.Text = rbGuestAccount.Text;
		}
	}

	private void defaultButton_Click(object sender, EventArgs e)
	{
		Process.Start(StringTable.ouu(), StringTable.ndu());
	}

	private void cbLevel_SelectionChangeCommitted(object sender, EventArgs e)
	{
		// The password box is enabled only for ClosedBeta (level 2); leaving that level clears any
		// typed password.
		bool closedBeta = statusLevels[cbLevel.SelectedItem.ToString()] == 2;
		textPassword.Enabled = closedBeta;
		if (!closedBeta)
		{
			textPassword.Text = null;
		}
	}

	private void buttonInspection_Click(object sender, EventArgs e)
	{
		// Nothing happens until a matching game has supplied gameNumber.
		if (gameNumber < 0)
		{
			return;
		}
		Process.Start(StringTable.ouu(), string.Format(StringTable.ovb(), StringTable.ndl(), gameNumber));
	}

	/// <summary>
	/// 使用されているリソースに後処理を実行します。
	/// </summary>
	/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
	protected override void Dispose( bool disposing )
	{
		if( disposing && ( components != null ) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Creates the controls and applies their layout from resources; numVersion has three decimal
	/// places to match the thousandths encoding used when sending versions.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishDialog));
		this.buttonOK = new System.Windows.Forms.Button();
		this.buttonCancel = new System.Windows.Forms.Button();
		this.postGroup = new System.Windows.Forms.GroupBox();
		this.defaultButton = new System.Windows.Forms.Button();
		this.rbGuestAccount = new AdvancedRadioButton();
		this.rbLoginAccount = new AdvancedRadioButton();
		this.buttonLogin = new System.Windows.Forms.Button();
		this.tbPassword = new System.Windows.Forms.TextBox();
		this.labelPassword = new System.Windows.Forms.Label();
		this.textAccount = new System.Windows.Forms.TextBox();
		this.labelAccount = new System.Windows.Forms.Label();
		this.buttonEditId = new System.Windows.Forms.Button();
		this.listEntries = new System.Windows.Forms.ListView();
		this.chNo = new System.Windows.Forms.ColumnHeader();
		this.chTitle = new System.Windows.Forms.ColumnHeader();
		this.chVersion = new System.Windows.Forms.ColumnHeader();
		this.chPublishedVersion = new System.Windows.Forms.ColumnHeader();
		this.chUpdated = new System.Windows.Forms.ColumnHeader();
		this.chStatus = new System.Windows.Forms.ColumnHeader();
		this.labelLanguageHint = new System.Windows.Forms.Label();
		this.editLanguageButton = new System.Windows.Forms.Button();
		this.labelId = new System.Windows.Forms.Label();
		this.tbDescription = new System.Windows.Forms.TextBox();
		this.labelDescription = new System.Windows.Forms.Label();
		this.tbVersion = new System.Windows.Forms.TextBox();
		this.tbPublishedVersion = new System.Windows.Forms.TextBox();
		this.labelVersion = new System.Windows.Forms.Label();
		this.labelPublishedVersion = new System.Windows.Forms.Label();
		this.labelVersionInput = new System.Windows.Forms.Label();
		this.tbTitle = new System.Windows.Forms.TextBox();
		this.labelTitle = new System.Windows.Forms.Label();
		this.tbSubtitle = new System.Windows.Forms.TextBox();
		this.labelSubtitle = new System.Windows.Forms.Label();
		this.pbIconSquare = new System.Windows.Forms.PictureBox();
		this.labelIconSquare = new System.Windows.Forms.Label();
		this.tbId = new System.Windows.Forms.TextBox();
		this.labelLanguage = new System.Windows.Forms.Label();
		this.buttonRequest = new System.Windows.Forms.Button();
		this.labelName = new System.Windows.Forms.Label();
		this.tbUserName = new System.Windows.Forms.TextBox();
		this.buttonLogout = new System.Windows.Forms.Button();
		this.accountGroup = new System.Windows.Forms.GroupBox();
		this.buttonDownloadApk = new System.Windows.Forms.Button();
		this.tabControl = new System.Windows.Forms.TabControl();
		this.tab1 = new System.Windows.Forms.TabPage();
		this.labelReviewComment = new System.Windows.Forms.Label();
		this.textPassword = new System.Windows.Forms.TextBox();
		this.labelPassword2 = new System.Windows.Forms.Label();
		this.cbLevel = new DelimitedComboBox();
		this.labelLevel = new System.Windows.Forms.Label();
		this.checkTrade = new System.Windows.Forms.CheckBox();
		this.labelMultiplier = new System.Windows.Forms.Label();
		this.numMultiplier = new NumericInput();
		this.labelGenre = new System.Windows.Forms.Label();
		this.cbGenre = new DelimitedComboBox();
		this.numVersion = new NumericInput();
		this.tab2 = new System.Windows.Forms.TabPage();
		this.labelHeader4 = new System.Windows.Forms.Label();
		this.pbHeader4 = new System.Windows.Forms.PictureBox();
		this.labelHeader3 = new System.Windows.Forms.Label();
		this.pbHeader3 = new System.Windows.Forms.PictureBox();
		this.labelHeader2 = new System.Windows.Forms.Label();
		this.pbHeader2 = new System.Windows.Forms.PictureBox();
		this.labelHeader1 = new System.Windows.Forms.Label();
		this.pbHeader1 = new System.Windows.Forms.PictureBox();
		this.labelIconHorizontal = new System.Windows.Forms.Label();
		this.pbIconHorizontal = new System.Windows.Forms.PictureBox();
		this.buttonInspection = new System.Windows.Forms.Button();
		this.postGroup.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pbIconSquare)).BeginInit();
		this.accountGroup.SuspendLayout();
		this.tabControl.SuspendLayout();
		this.tab1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numMultiplier)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numVersion)).BeginInit();
		this.tab2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader4)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader3)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbIconHorizontal)).BeginInit();
		this.SuspendLayout();
		// 
		// buttonOK
		// 
		resources.ApplyResources( this.buttonOK, StringTable.ovc() );
		this.buttonOK.Name = StringTable.ovc();
		this.buttonOK.UseVisualStyleBackColor = true;
		this.buttonOK.Click += new System.EventHandler( this.OnPublishClick );
		// 
		// buttonCancel
		// 
		resources.ApplyResources( this.buttonCancel, StringTable.CancelButtonName() );
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel.Name = StringTable.CancelButtonName();
		this.buttonCancel.UseVisualStyleBackColor = true;
		this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
		// 
		// postGroup
		// 
		this.postGroup.Controls.Add( this.defaultButton );
		this.postGroup.Controls.Add( this.rbGuestAccount );
		this.postGroup.Controls.Add( this.rbLoginAccount );
		this.postGroup.Controls.Add( this.buttonLogin );
		this.postGroup.Controls.Add( this.tbPassword );
		this.postGroup.Controls.Add( this.labelPassword );
		this.postGroup.Controls.Add( this.textAccount );
		this.postGroup.Controls.Add( this.labelAccount );
		resources.ApplyResources( this.postGroup, StringTable.ndv() );
		this.postGroup.Name = StringTable.ndv();
		this.postGroup.TabStop = false;
		// 
		// defaultButton
		// 
		resources.ApplyResources( this.defaultButton, StringTable.ndw() );
		this.defaultButton.Name = StringTable.ndw();
		this.defaultButton.UseVisualStyleBackColor = true;
		this.defaultButton.Click += new System.EventHandler( this.defaultButton_Click );
		//
		// rbGuestAccount
		//
		resources.ApplyResources( this.rbGuestAccount, StringTable.ndx() );
		this.rbGuestAccount.GroupName = null;
		this.rbGuestAccount.Name = StringTable.ndx();
		this.rbGuestAccount.UseVisualStyleBackColor = true;
		this.rbGuestAccount.CheckedChanged += new System.EventHandler( this.rbGuestAccount_CheckedChanged );
		//
		// rbLoginAccount
		//
		resources.ApplyResources( this.rbLoginAccount, StringTable.ndy() );
		this.rbLoginAccount.Checked = true;
		this.rbLoginAccount.CheckState = System.Windows.Forms.CheckState.Checked;
		this.rbLoginAccount.GroupName = null;
		this.rbLoginAccount.Name = StringTable.ndy();
		this.rbLoginAccount.UseVisualStyleBackColor = true;
		this.rbLoginAccount.CheckedChanged += new System.EventHandler( this.rbLoginAccount_CheckedChanged );
		// 
		// buttonLogin
		// 
		resources.ApplyResources( this.buttonLogin, StringTable.ndz() );
		this.buttonLogin.Name = StringTable.ndz();
		this.buttonLogin.UseVisualStyleBackColor = true;
		this.buttonLogin.Click += new System.EventHandler( this.buttonLogin_Click );
		// 
		// tbPassword
		// 
		resources.ApplyResources( this.tbPassword, StringTable.nea() );
		this.tbPassword.Name = StringTable.nea();
		this.tbPassword.KeyDown += new System.Windows.Forms.KeyEventHandler( this.tbPassword_KeyDown );
		// 
		// labelPassword
		// 
		resources.ApplyResources( this.labelPassword, StringTable.ScaleLabelName() );
		this.labelPassword.Name = StringTable.ScaleLabelName();
		// 
		// textAccount
		// 
		resources.ApplyResources( this.textAccount, StringTable.nec() );
		this.textAccount.Name = StringTable.nec();
		this.textAccount.KeyDown += new System.Windows.Forms.KeyEventHandler( this.textAccount_KeyDown );
		// 
		// labelAccount
		// 
		resources.ApplyResources( this.labelAccount, StringTable.ned() );
		this.labelAccount.Name = StringTable.ned();
		// 
		// buttonEditId
		// 
		resources.ApplyResources( this.buttonEditId, StringTable.ovd() );
		this.buttonEditId.Name = StringTable.ovd();
		this.buttonEditId.UseVisualStyleBackColor = true;
		this.buttonEditId.Click += new System.EventHandler( this.buttonEditId_Click );
		// 
		// listEntries
		// 
		resources.ApplyResources( this.listEntries, StringTable.ove() );
		this.listEntries.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
			this.chNo,
			this.chTitle,
			this.chVersion,
			this.chPublishedVersion,
			this.chUpdated,
			this.chStatus} );
		this.listEntries.FullRowSelect = true;
		this.listEntries.HideSelection = false;
		this.listEntries.Name = StringTable.ove();
		this.listEntries.ShowGroups = false;
		this.listEntries.UseCompatibleStateImageBehavior = false;
		this.listEntries.View = System.Windows.Forms.View.Details;
		// 
		// columns
		// 
		resources.ApplyResources( this.chNo, StringTable.CountColumnName() );
		resources.ApplyResources( this.chTitle, StringTable.ValueColumnName() );
		resources.ApplyResources( this.chVersion, StringTable.ovf() );
		resources.ApplyResources( this.chPublishedVersion, StringTable.ovg() );
		resources.ApplyResources( this.chUpdated, StringTable.NameColumnName() );
		resources.ApplyResources( this.chStatus, StringTable.ovh() );
		// 
		// labelLanguageHint
		// 
		resources.ApplyResources( this.labelLanguageHint, StringTable.ovi() );
		this.labelLanguageHint.Name = StringTable.ovi();
		// 
		// editLanguageButton
		// 
		resources.ApplyResources( this.editLanguageButton, StringTable.ovj() );
		this.editLanguageButton.Name = StringTable.ovj();
		this.editLanguageButton.UseVisualStyleBackColor = true;
		this.editLanguageButton.Click += new System.EventHandler( this.editLanguageButton_Click );
		// 
		// labelId
		// 
		resources.ApplyResources( this.labelId, StringTable.ovk() );
		this.labelId.Name = StringTable.ovk();
		// 
		// tbDescription
		// 
		resources.ApplyResources( this.tbDescription, StringTable.ovl() );
		this.tbDescription.Name = StringTable.ovl();
		// 
		// labelDescription
		// 
		resources.ApplyResources( this.labelDescription, StringTable.nfl() );
		this.labelDescription.Name = StringTable.nfl();
		// 
		// tbVersion
		// 
		resources.ApplyResources( this.tbVersion, StringTable.ovm() );
		this.tbVersion.Name = StringTable.ovm();
		this.tbVersion.ReadOnly = true;
		// 
		// tbPublishedVersion
		// 
		resources.ApplyResources( this.tbPublishedVersion, StringTable.ovn() );
		this.tbPublishedVersion.Name = StringTable.ovn();
		this.tbPublishedVersion.ReadOnly = true;
		// 
		// labelVersion
		// 
		resources.ApplyResources( this.labelVersion, StringTable.ovo() );
		this.labelVersion.Name = StringTable.ovo();
		// 
		// labelPublishedVersion
		// 
		resources.ApplyResources( this.labelPublishedVersion, StringTable.okk() );
		this.labelPublishedVersion.Name = StringTable.okk();
		// 
		// labelVersionInput
		// 
		resources.ApplyResources( this.labelVersionInput, StringTable.nfx() );
		this.labelVersionInput.Name = StringTable.nfx();
		// 
		// tbTitle
		// 
		resources.ApplyResources( this.tbTitle, StringTable.nei() );
		this.tbTitle.Name = StringTable.nei();
		// 
		// labelTitle
		// 
		resources.ApplyResources( this.labelTitle, StringTable.nfs() );
		this.labelTitle.Name = StringTable.nfs();
		// 
		// tbSubtitle
		// 
		resources.ApplyResources( this.tbSubtitle, StringTable.ovp() );
		this.tbSubtitle.Name = StringTable.ovp();
		// 
		// labelSubtitle
		// 
		resources.ApplyResources( this.labelSubtitle, StringTable.nfq() );
		this.labelSubtitle.Name = StringTable.nfq();
		// 
		// pbIconSquare
		// 
		this.pbIconSquare.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		resources.ApplyResources( this.pbIconSquare, StringTable.ovq() );
		this.pbIconSquare.Name = StringTable.ovq();
		this.pbIconSquare.TabStop = false;
		this.pbIconSquare.Click += new System.EventHandler( this.btnSelectThumbnail_Click );
		// 
		// labelIconSquare
		// 
		resources.ApplyResources( this.labelIconSquare, StringTable.nfm() );
		this.labelIconSquare.Name = StringTable.nfm();
		// 
		// tbId
		// 
		resources.ApplyResources( this.tbId, StringTable.ovr() );
		this.tbId.Name = StringTable.ovr();
		this.tbId.ReadOnly = true;
		// 
		// labelLanguage
		// 
		resources.ApplyResources( this.labelLanguage, StringTable.IntensityLabelName() );
		this.labelLanguage.Name = StringTable.IntensityLabelName();
		// 
		// buttonRequest
		// 
		resources.ApplyResources( this.buttonRequest, StringTable.ovs() );
		this.buttonRequest.Name = StringTable.ovs();
		this.buttonRequest.UseVisualStyleBackColor = true;
		this.buttonRequest.Click += new System.EventHandler( this.buttonRequest_Click );
		// 
		// labelName
		// 
		resources.ApplyResources( this.labelName, StringTable.nfp() );
		this.labelName.Name = StringTable.nfp();
		// 
		// tbUserName
		// 
		resources.ApplyResources( this.tbUserName, StringTable.ovt() );
		this.tbUserName.Name = StringTable.ovt();
		this.tbUserName.ReadOnly = true;
		// 
		// buttonLogout
		// 
		resources.ApplyResources( this.buttonLogout, StringTable.ovu() );
		this.buttonLogout.Name = StringTable.ovu();
		this.buttonLogout.UseVisualStyleBackColor = true;
		this.buttonLogout.Click += new System.EventHandler( this.buttonLogout_Click );
		// 
		// accountGroup
		// 
		this.accountGroup.Controls.Add( this.buttonLogout );
		this.accountGroup.Controls.Add( this.tbUserName );
		this.accountGroup.Controls.Add( this.labelName );
		resources.ApplyResources( this.accountGroup, StringTable.ovv() );
		this.accountGroup.Name = StringTable.ovv();
		this.accountGroup.TabStop = false;
		// 
		// buttonDownloadApk
		// 
		resources.ApplyResources( this.buttonDownloadApk, StringTable.ovw() );
		this.buttonDownloadApk.Name = StringTable.ovw();
		this.buttonDownloadApk.UseVisualStyleBackColor = true;
		this.buttonDownloadApk.Click += new System.EventHandler( this.buttonDownloadApk_Click );
		// 
		// tabControl
		// 
		this.tabControl.Controls.Add( this.tab1 );
		this.tabControl.Controls.Add( this.tab2 );
		resources.ApplyResources( this.tabControl, StringTable.ovx() );
		this.tabControl.Name = StringTable.ovx();
		this.tabControl.SelectedIndex = 0;
		// 
		// tab1
		// 
		this.tab1.Controls.Add( this.labelReviewComment );
		this.tab1.Controls.Add( this.textPassword );
		this.tab1.Controls.Add( this.labelPassword2 );
		this.tab1.Controls.Add( this.cbLevel );
		this.tab1.Controls.Add( this.labelLevel );
		this.tab1.Controls.Add( this.checkTrade );
		this.tab1.Controls.Add( this.labelMultiplier );
		this.tab1.Controls.Add( this.numMultiplier );
		this.tab1.Controls.Add( this.labelGenre );
		this.tab1.Controls.Add( this.cbGenre );
		this.tab1.Controls.Add( this.labelLanguageHint );
		this.tab1.Controls.Add( this.labelLanguage );
		this.tab1.Controls.Add( this.editLanguageButton );
		this.tab1.Controls.Add( this.buttonEditId );
		this.tab1.Controls.Add( this.labelId );
		this.tab1.Controls.Add( this.tbId );
		this.tab1.Controls.Add( this.tbDescription );
		this.tab1.Controls.Add( this.labelIconSquare );
		this.tab1.Controls.Add( this.labelDescription );
		this.tab1.Controls.Add( this.pbIconSquare );
		this.tab1.Controls.Add( this.tbVersion );
		this.tab1.Controls.Add( this.labelSubtitle );
		this.tab1.Controls.Add( this.tbPublishedVersion );
		this.tab1.Controls.Add( this.tbSubtitle );
		this.tab1.Controls.Add( this.labelVersion );
		this.tab1.Controls.Add( this.labelTitle );
		this.tab1.Controls.Add( this.labelPublishedVersion );
		this.tab1.Controls.Add( this.tbTitle );
		this.tab1.Controls.Add( this.numVersion );
		this.tab1.Controls.Add( this.labelVersionInput );
		resources.ApplyResources( this.tab1, StringTable.ovy() );
		this.tab1.Name = StringTable.ovy();
		this.tab1.UseVisualStyleBackColor = true;
		// 
		// labelReviewComment
		// 
		resources.ApplyResources( this.labelReviewComment, StringTable.ovz() );
		this.labelReviewComment.Name = StringTable.ovz();
		// 
		// textPassword
		// 
		resources.ApplyResources( this.textPassword, StringTable.owa() );
		this.textPassword.Name = StringTable.owa();
		// 
		// labelPassword2
		// 
		resources.ApplyResources( this.labelPassword2, StringTable.owb() );
		this.labelPassword2.Name = StringTable.owb();
		// 
		// cbLevel
		// 
		this.cbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbLevel.FormattingEnabled = true;
		resources.ApplyResources( this.cbLevel, StringTable.owc() );
		this.cbLevel.Name = StringTable.owc();
		this.cbLevel.SelectionChangeCommitted += new System.EventHandler( this.cbLevel_SelectionChangeCommitted );
		// 
		// labelLevel
		// 
		resources.ApplyResources( this.labelLevel, StringTable.owd() );
		this.labelLevel.Name = StringTable.owd();
		// 
		// checkTrade
		// 
		resources.ApplyResources( this.checkTrade, StringTable.owe() );
		this.checkTrade.Name = StringTable.owe();
		this.checkTrade.UseVisualStyleBackColor = true;
		// 
		// labelMultiplier
		// 
		resources.ApplyResources( this.labelMultiplier, StringTable.owf() );
		this.labelMultiplier.Name = StringTable.owf();
		// 
		// numMultiplier
		// 
		this.numMultiplier.DecimalPlaces = 1;
		this.numMultiplier.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
		resources.ApplyResources( this.numMultiplier, StringTable.owg() );
		this.numMultiplier.Name = StringTable.owg();
		this.numMultiplier.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
		// 
		// labelGenre
		// 
		resources.ApplyResources( this.labelGenre, StringTable.owh() );
		this.labelGenre.Name = StringTable.owh();
		// 
		// cbGenre
		// 
		this.cbGenre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbGenre.FormattingEnabled = true;
		this.cbGenre.Items.AddRange( new object[] {
			resources.GetString(StringTable.owi()),
			resources.GetString(StringTable.owj()),
			resources.GetString(StringTable.owk()),
			resources.GetString(StringTable.owl()),
			resources.GetString(StringTable.owm()),
			resources.GetString(StringTable.own()),
			resources.GetString(StringTable.owo()),
			resources.GetString(StringTable.owp()),
			resources.GetString(StringTable.owq()),
			resources.GetString(StringTable.owr()),
			resources.GetString(StringTable.ows()),
			resources.GetString(StringTable.owt()),
			resources.GetString(StringTable.owu())} );
		resources.ApplyResources( this.cbGenre, StringTable.owv() );
		this.cbGenre.Name = StringTable.owv();
		// 
		// numVersion
		// 
		this.numVersion.DecimalPlaces = 3;
		this.numVersion.Increment = new decimal(new int[] {
			1,
			0,
			0,
			196608});
		resources.ApplyResources( this.numVersion, StringTable.oww() );
		this.numVersion.Name = StringTable.oww();
		this.numVersion.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
		// 
		// tab2
		// 
		this.tab2.Controls.Add( this.labelHeader4 );
		this.tab2.Controls.Add( this.pbHeader4 );
		this.tab2.Controls.Add( this.labelHeader3 );
		this.tab2.Controls.Add( this.pbHeader3 );
		this.tab2.Controls.Add( this.labelHeader2 );
		this.tab2.Controls.Add( this.pbHeader2 );
		this.tab2.Controls.Add( this.labelHeader1 );
		this.tab2.Controls.Add( this.pbHeader1 );
		this.tab2.Controls.Add( this.labelIconHorizontal );
		this.tab2.Controls.Add( this.pbIconHorizontal );
		resources.ApplyResources( this.tab2, StringTable.owx() );
		this.tab2.Name = StringTable.owx();
		this.tab2.UseVisualStyleBackColor = true;
		// 
		// labelHeader4
		// 
		resources.ApplyResources( this.labelHeader4, StringTable.owy() );
		this.labelHeader4.Name = StringTable.owy();
		// 
		// pbHeader4
		// 
		this.pbHeader4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		resources.ApplyResources( this.pbHeader4, StringTable.owz() );
		this.pbHeader4.Name = StringTable.owz();
		this.pbHeader4.TabStop = false;
		this.pbHeader4.Click += new System.EventHandler( this.btnSelectThumbnail_Click );
		// 
		// labelHeader3
		// 
		resources.ApplyResources( this.labelHeader3, StringTable.oxa() );
		this.labelHeader3.Name = StringTable.oxa();
		// 
		// pbHeader3
		// 
		this.pbHeader3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		resources.ApplyResources( this.pbHeader3, StringTable.oxb() );
		this.pbHeader3.Name = StringTable.oxb();
		this.pbHeader3.TabStop = false;
		this.pbHeader3.Click += new System.EventHandler( this.btnSelectThumbnail_Click );
		// 
		// labelHeader2
		// 
		resources.ApplyResources( this.labelHeader2, StringTable.oxc() );
		this.labelHeader2.Name = StringTable.oxc();
		// 
		// pbHeader2
		// 
		this.pbHeader2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		resources.ApplyResources( this.pbHeader2, StringTable.oxd() );
		this.pbHeader2.Name = StringTable.oxd();
		this.pbHeader2.TabStop = false;
		this.pbHeader2.Click += new System.EventHandler( this.btnSelectThumbnail_Click );
		// 
		// labelHeader1
		// 
		resources.ApplyResources( this.labelHeader1, StringTable.oxe() );
		this.labelHeader1.Name = StringTable.oxe();
		// 
		// pbHeader1
		// 
		this.pbHeader1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		resources.ApplyResources( this.pbHeader1, StringTable.oxf() );
		this.pbHeader1.Name = StringTable.oxf();
		this.pbHeader1.TabStop = false;
		this.pbHeader1.Click += new System.EventHandler( this.btnSelectThumbnail_Click );
		// 
		// labelIconHorizontal
		// 
		resources.ApplyResources( this.labelIconHorizontal, StringTable.DurationLabelName() );
		this.labelIconHorizontal.Name = StringTable.DurationLabelName();
		// 
		// pbIconHorizontal
		// 
		this.pbIconHorizontal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		resources.ApplyResources( this.pbIconHorizontal, StringTable.oxg() );
		this.pbIconHorizontal.Name = StringTable.oxg();
		this.pbIconHorizontal.TabStop = false;
		this.pbIconHorizontal.Click += new System.EventHandler( this.btnSelectThumbnail_Click );
		// 
		// buttonInspection
		// 
		resources.ApplyResources( this.buttonInspection, StringTable.oxh() );
		this.buttonInspection.Name = StringTable.oxh();
		this.buttonInspection.UseVisualStyleBackColor = true;
		this.buttonInspection.Click += new System.EventHandler( this.buttonInspection_Click );
		// 
		// PublishDialog
		//
		resources.ApplyResources(this, StringTable.FormResourceName());
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.buttonCancel;
		this.Controls.Add(this.buttonInspection);
		this.Controls.Add(this.tabControl);
		this.Controls.Add(this.buttonDownloadApk);
		this.Controls.Add(this.listEntries);
		this.Controls.Add(this.buttonRequest);
		this.Controls.Add(this.buttonCancel);
		this.Controls.Add(this.buttonOK);
		this.Controls.Add(this.postGroup);
		this.Controls.Add(this.accountGroup);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringTable.oxi();
		this.ShowIcon = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.Load += new System.EventHandler(this.PublishDialog_Load);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyDown);
		this.postGroup.ResumeLayout(false);
		this.postGroup.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pbIconSquare)).EndInit();
		this.accountGroup.ResumeLayout(false);
		this.accountGroup.PerformLayout();
		this.tabControl.ResumeLayout(false);
		this.tab1.ResumeLayout(false);
		this.tab1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.numMultiplier)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numVersion)).EndInit();
		this.tab2.ResumeLayout(false);
		this.tab2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader4)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader3)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbIconHorizontal)).EndInit();
		this.ResumeLayout(false);
	}

	//
	// ログイン状態の取得が完了したら画面に反映する
	//
	private void OnLoginStatusLoaded(object sender, RunWorkerCompletedEventArgs e)
	{
		// The form is re-enabled before the result is checked, so it comes back even when the
		// status fetch fails.
		this.Enabled = true;

		if (e.Result != null)
		{
			loggedIn = true;
			JsonValue result = e.Result as JsonValue;
			// The user name is read from a nested object in the status reply. The list is then
			// loaded with selectOwnGame set so the form gets filled.
			tbUserName.Text = result[StringTable.oxj()][StringTable.GetString278()].AsString;
			Refresh();
			RefreshGameList(true);
		}
		else
		{
			loggedIn = false;
		}
		Refresh();
	}
}
}
