/*
 * Backs a file picker where the user types a path or browses with an OpenFileDialog, and the path
 * is checked for existence. ChosenPath is the shared state; each change re-syncs the dialog and
 * reruns CheckFilePath, which sets Error, and IsValid follows Error. A confirmed browse also
 * publishes the path on ChoseAPath, so subscribers can tell a dialog pick from typing.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Microsoft.Win32;
using Pritelio.Atlanta.MVVM;
using Pritelio.SearchEngineCommon;
using ReactiveUI;
using Pritelio.Rothbury.Core;

namespace Extensions.SharedComponents
{
    public class BrowseForFileViewModel
        : ReactiveObject, IValidatable
    {
        public BrowseForFileViewModel(
            string initialPath,
            Func<string> getDefaultPath,
            string filter,
            IObservable<bool> shouldValidateObservable,
            IFileInfoFactory factory)
        {
            this.filter = filter;
            this.factory = factory;
            chosenPath = initialPath;
            this.getDefaultPath = getDefaultPath;

            // This must come after filter and getDefaultPath are stored, since CreateFileDialog
            // reads both.
            openFileDialog = CreateFileDialog(initialPath);

            chosenPathChanged =
                this.WhenAny(me => me.ChosenPath, v => v.Value);

            // CombineLatest waits for both sources, so no check runs until
            // shouldValidateObservable has produced a value; after that, a change on either side
            // revalidates the current path.
            chosenPathChanged
                .CombineLatest(shouldValidateObservable, (_, shouldValidate) => shouldValidate)
                .Subscribe(CheckFilePath);

            // Empty paths are skipped, so clearing the text leaves the dialog on its last file and
            // folder.
            chosenPathChanged
                .Where(x => !string.IsNullOrEmpty(x))
                .Subscribe(x =>
                {
                    openFileDialog.FileName = x;
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(x);
                });

            BrowseCommand = new RelayCommand(_ => Browse());

            // IsValid is true exactly when Error is null or empty, so clearing Error is how a path
            // gets accepted.
            this.WhenAny(x => x.Error, x => x.Value)
                .Select(string.IsNullOrEmpty)
                .Subscribe(empty => IsValid = empty);
        }

        private readonly string filter;
        private readonly OpenFileDialog openFileDialog;
        private readonly IFileInfoFactory factory;
        /// <summary>
        /// Only Browse feeds this, after a confirmed dialog; typed edits never do.
        /// </summary>
        private readonly ISubject<string> choseAPath = new Subject<string>();
        private string descriptionOfFile = "database file";
        private readonly IObservable<string> chosenPathChanged;
        private string chosenPath;
        private readonly Func<string> getDefaultPath;
        private string error;
        private bool isValid;

        public RelayCommand BrowseCommand { get; private set; }
        public string ChosenPath
        {
            get { return chosenPath; }
            set { this.RaiseAndSetIfChanged(ref chosenPath, value); }
        }
        public string Error
        {
            get { return error; }
            set { this.RaiseAndSetIfChanged(ref error, value); }
        }
        public bool IsValid
        {
            get { return isValid; }
            set { this.RaiseAndSetIfChanged(ref isValid, value); }
        }
        /// <summary>
        /// The setter raises no change and reruns no check, so new wording shows only at the next
        /// validation.
        /// </summary>
        public string DescriptionOfFile
        {
            get { return descriptionOfFile; }
            set { descriptionOfFile = value; }
        }
        public IObservable<string> ChosenPathChanged
        {
            get { return chosenPathChanged; }
        }
        
        public IObservable<string> ChoseAPath
        {
            get { return choseAPath; }
        }

        private void Browse()
        {
            bool? browseResult;

            try
            {
                browseResult = openFileDialog.ShowDialog();
            }
            catch (Win32Exception)
            {
                // System.ComponentModel.Win32Exception (0x80004005): There is no file association with this type of file 
                // clear init dir and try again
                openFileDialog.InitialDirectory = null;
                browseResult = openFileDialog.ShowDialog();
            }

            // Null or false means the dialog was dismissed, and ChosenPath stays as it was.
            if (browseResult == true)
            {
                ChosenPath = openFileDialog.FileName;
                // ChosenPath is set before publishing, so a ChoseAPath subscriber that reads
                // ChosenPath gets the new value.
                choseAPath.OnNext(ChosenPath);
            }
        }

        private void CheckFilePath(bool shouldValidate)
        {
            // With validation off, every path counts as valid, including an empty one.
            if (!shouldValidate)
            {
                Error = string.Empty;
                return;
            }

            if (string.IsNullOrEmpty(chosenPath))
            {
                Error = string.Format(CultureInfo.CurrentCulture, "Please select a {0}.", DescriptionOfFile);
                return;
            }

            bool exists;

            try
            {
                // Any exception, such as one from a malformed path, counts as a missing file and
                // gives "Cannot find the database file." with the default description.
                exists = factory.Create(ChosenPath).Exists;
            }
            catch (Exception)
            {
                exists = false;
            }

            Error = exists
                        ? string.Empty
                        : string.Format(CultureInfo.CurrentCulture, "Cannot find the {0}.", DescriptionOfFile);
        }

        private OpenFileDialog CreateFileDialog(string initialPath)
        {
            var dialog = new OpenFileDialog { FileName = initialPath, Filter = filter };

            // The default folder is asked for only when there is no initial path.
            if (string.IsNullOrEmpty(initialPath))
            {
                dialog.InitialDirectory = getDefaultPath.Invoke();
            }

            return dialog;
        }
    }
}
