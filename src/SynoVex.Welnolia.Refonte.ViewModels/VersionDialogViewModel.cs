/*
 * Feeds the version dialog: at construction it reads the client's version information through
 * GetApplicationVersion and flattens it into ApplicationVersionData, a set of display strings with
 * one AssemblyVersionData per assembly. Decode builds revision and range strings with marker
 * characters, derives each assembly's branch from its working-copy URL with DecodeBranch, and
 * reports either the shared branch or a placeholder. The two commands forward a report request to
 * ExceptionDialogViewModel.ExceptionReporter and close the dialog with a true result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;
using static SynoVex.Utility.Subversion;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
   /// <summary>
   /// ViewModel of Version dialog 
   /// </summary>
   public  class VersionDialogViewModel : ViewModelBase
   {

      /// <summary>
      /// GlobalCommitRevision Number
      /// </summary>
      public string GlobalCommitRevision { get; private set; }

      /// <summary>
      /// ClientApplicationVersionData
      /// </summary>
      public ApplicationVersionData ClientApplicationVersionData
      {
         get;
         set;
      }

      /// <summary>
      /// ServiceApplicationVersionData
      /// </summary>
      public ApplicationVersionData ServiceApplicationVersionData
      {
         get;
         set;
      }

      /// <summary>
      /// command to send a report for Welnolia application
      /// </summary>
      public ICommand SendSystemInformationCommand
      {
         get;
         set;
      }

      /// <summary>
      /// command to close the dialog box
      /// </summary>
      public ICommand CloseDialogCommand
      {
         get; 
         private set;
      }



      public VersionDialogViewModel()
      {
         // The client's version is read from its own assemblies; no service operation gives the
         // service's, so ServiceApplicationVersionData stays empty.
         ClientApplicationVersionData = Decode("Client", GetApplicationVersion());
         SendSystemInformationCommand = new DelegateCommand(SendSystemInformation);
         CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true));
      }

      private void SendSystemInformation()
      {
         // Passes a fixed report key and a null second argument to the shared reporter; what gets
         // sent is decided there.
         ExceptionDialogViewModel.ExceptionReporter.Invoke("VersionDialogViewModelReport", null);
      }

      /// <summary>
      /// Expects MinRange and Modifications to hold values whenever MaxRevision does, and MaxRange
      /// whenever MinRange does, since their Value is read directly.
      /// </summary>
      private ApplicationVersionData Decode(string name, ApplicationVersion applicationVersion)
      {
         var applicationVersionData = new ApplicationVersionData
         {
            Name = name
         };

         // Revision text is MaxRevision plus "M" when modifications are flagged and "!" when
         // MinRange is lower: MaxRevision 1520, modified, MinRange 1500 gives "1520M!"; unmodified
         // with MinRange 1520 gives "1520".
         if (applicationVersion.MaxRevision != null)
         {
            applicationVersionData.CommitRevision = applicationVersion.MaxRevision.Value.ToString();
            if (applicationVersion.Modifications.Value)
               applicationVersionData.CommitRevision = applicationVersionData.CommitRevision + "M";
            if (applicationVersion.MinRange.Value < applicationVersion.MaxRevision.Value)
               applicationVersionData.CommitRevision = applicationVersionData.CommitRevision + "!";
         }

         applicationVersionData.CommitDate = applicationVersion.MaxDate.ToDisplayDate();


         // Range text is "min" when MinRange equals MaxRange, otherwise "min:max", plus "M" if any
         // assembly reports working-copy changes: 1500 to 1520 gives "1500:1520", or "1500:1520M"
         // with a modified assembly.
         if (applicationVersion.MinRange != null && applicationVersion.MaxRevision != null)
         {
            StringBuilder sb = new StringBuilder();
            sb.Append(applicationVersion.MinRange.Value);

            if (applicationVersion.MaxRange.Value != applicationVersion.MinRange.Value)
               sb.Append(':').Append(applicationVersion.MaxRange.Value);

            if (applicationVersion.AssemblyVersionList.Any(sav => sav.WorkingCopyModifications))
               sb.Append('M');

            applicationVersionData.UpdateRange = sb.ToString();
         }

         applicationVersionData.AssemblyVersionDataList = new List<AssemblyVersionData>();

         bool firstAssembly = true;
         string commonBranch = null;

         foreach (AssemblyVersion av in applicationVersion.AssemblyVersionList)
         {
            var assemblyVersionData = new AssemblyVersionData() { AssemblyName = av.AssemblyName };

            // Each assembly's strings come from its working copy, with "M" appended to the range
            // when that copy has local changes.
            assemblyVersionData.CommitRevision = av.WorkingCopyRevision;
            assemblyVersionData.CommitDate = av.WorkingCopyDate.ToDisplayDate();

            var sb = new StringBuilder(av.WorkingCopyRange);
            if (av.WorkingCopyModifications)
               sb.Append('M');

            assemblyVersionData.UpdateRange = sb.ToString();


            //On tente de décoder la branche en partant de l'url
            assemblyVersionData.Branch = DecodeBranch(av.WorkingCopyUrl, av.AssemblyName);


            // The first assembly sets the common branch; any later assembly whose branch differs
            // from the current value replaces it with "---".
            if (firstAssembly)
            {
               commonBranch = assemblyVersionData.Branch;
               firstAssembly = false;                  
            }
            else
            {
               //Si une des url n'est pas similaire à la première , on change la valeur de la version commune par défaut
               if (commonBranch != assemblyVersionData.Branch)
               {
                  commonBranch = "---";
               }

            }

            applicationVersionData.AssemblyVersionDataList.Add(assemblyVersionData);
         }

         // Stays null when the assembly list is empty.
         applicationVersionData.CommonBranch = commonBranch;

         return applicationVersionData;
      }

      /// <summary>
      /// Reduces a working-copy URL ending in "/" plus the assembly name to "trunk",
      /// "branches/&lt;x&gt;" or "tags/&lt;x&gt;", and returns the URL unchanged for any other
      /// shape. Example: "repo/proj/branches/b1/Core" with name "Core" is cut to
      /// "repo/proj/branches/b1", whose parent ends with "/branches", giving "branches/b1".
      /// </summary>
      private string DecodeBranch(string url, string name)
      {
         if (!url.EndsWith("/" + name))
            return url;

         string decodedUrl = url.Substring(0, url.Length - name.Length - 1);

         // Tested before splitting off the last segment, because trunk has no extra name level.
         if (decodedUrl.EndsWith("/trunk"))
            return "trunk";

         var idx = decodedUrl.LastIndexOf('/');
         // No slash, or only a leading one, leaves no parent folder to test, so the URL is kept.
         if (idx <= 0)
            return url;

         string nameFather = decodedUrl.Substring(0, idx);

         if (nameFather.EndsWith("/branches"))
            return "branches/" + decodedUrl.Substring(idx + 1);

         if (nameFather.EndsWith("/tags"))
            return "tags/" + decodedUrl.Substring(idx + 1);

         return url;
      }

      /// <summary>
      /// Display record for one application; every field is preformatted text.
      /// </summary>
      public class ApplicationVersionData
      {
         public string Name { get;  set; }
         public string CommitRevision { get;  set; }
         public string CommitDate { get;  set; }
         public string UpdateRange { get;  set; }
         public string CommonBranch { get;  set; }

         public List<AssemblyVersionData> AssemblyVersionDataList { get; set; }

         public ApplicationVersionData()
         {
         }

      }

      /// <summary>
      /// Display record for one assembly, filled by Decode.
      /// </summary>
      public class AssemblyVersionData
      {
         public string AssemblyName { get;  set; }
         public string CommitRevision { get;  set; }
         public string CommitDate { get;  set; }
         public string UpdateRange { get;  set; }
         public string Branch { get;  set; }

         public AssemblyVersionData()
         {

         }
      }
   }
}
