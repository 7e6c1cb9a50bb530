using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elrevia.SCI;


namespace Elrevia.SCI {
///<summary><p>
///<para>
///This <block subset="none" type="xref">SciModel</block> extends the base implementation to support multiple language models within a
///single implementer instance, in a verrrry simple way such that the language definitions dynamically
///register themselves if this model is used.
///</para>
///</p></summary>
public class ElreviaSciModel : SciModel {
  /// <summary>
  /// The synchronized attribute on a static method locks on the type, so adding and removing cannot
  /// interleave.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  static void AddChangeHandler(SciChangeHandler handler) {
    changeHandlers+= handler;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  static void RemoveChangeHandler(SciChangeHandler handler) {
    changeHandlers-= handler;
  }

  static ElreviaSciModel() {
    // The table must exist before the access object is built, because the constructor it runs may
    // read it.
    languageModels= new Hashtable();
    // Creating the access object hands a new instance of this model to SetModel, so the type
    // installs itself the first time any static member is touched.
    new ModelAccess();
  }

  ///<summary><p>
  ///<para>
  ///Registers the specified language with the specified SciModel. Once registered, the
  ///instance will be notified of code intelligence events related to the specified language, along with
  ///the right to service requests from the IDE for language specific items.
  ///</para>
  ///</p></summary>
  ///<param name="language">The string representation <block subset="none" type="italic">language</block> of the model.</param>
  ///<param name="model">The <block subset="none" type="italic">model</block> which recieves integration notifications.</param>

  public static void RegisterLanguageModel(string language, SciModel model) {
    // Every change handler already subscribed to this model is attached to the new model, so
    // listeners see its events without subscribing again.
    model.Changed+= changeHandlers;
    // Registering a language a second time replaces the earlier model, but that model stays
    // subscribed to the shared change handlers.
    languageModels[language]= model;
  }

  SciFactory SciModel.GetFactory(string language) {
    SciModel model= (SciModel)languageModels[language];
    // A language with no registered model yields null instead of an exception.
    return model==null?null:model.GetFactory(language);
  }

  SciGenericFactory SciModel.GetGenericFactory(string language) {
    SciModel model= (SciModel)languageModels[language];
    return model==null?null:model.GetGenericFactory(language);
  }

  SciLanguageHelper SciModel.GetLanguageHelper(string language) {
    SciModel model= (SciModel)languageModels[language];
    return model==null?null:model.GetLanguageHelper(language);
  }

  IEnumerable SciModel.Languages() {
    // Keys are copied into a fresh array, so callers get a snapshot that later registrations do
    // not change.
    string[] languages= new string[languageModels.Count];
    languageModels.Keys.CopyTo(languages, 0);
    return languages;
  }

  bool SciModel.IsLanguageSupported(string language) {
    return languageModels.Contains(language);
  }

  ///<summary><p>
  ///<para>
  ///Processes the specified <block subset="none" type="italic">sciFile</block> item according to the settings.
  ///This method is deprecated and the funtionality is no longer supportded.
  ///</para>
  ///</p></summary>
  ///<param name="sciFile">A <see cref="T:Elrevia.SCI.SciFile" /> that refers to the formatted file state.</param>

  void SciModel.FormatFile(SciFile sciFile) {
  }

  IEnumerable SciModel.GetDependants(SciProject project) {
    return null;
  }

  void SciModel.SynchronizeSource() {
  }

  ///<summary><p>
  ///<para>
  ///Tells all <see cref="T:Elrevia.SCI.SciModel" />s registered with the IDE to save any changes made to any
  ///file.
  ///</para>
  ///</p></summary>

  void SciModel.CommitChanges() {
    foreach (SciModel model in languageModels.Values) {
      model.CommitChanges();
    }
  }

  event SciChangeHandler SciModel.Changed {
    add {
      // The handler is kept in the static list so that models registered later also receive it.
      changeHandlers+= value;

      foreach (SciModel model in languageModels.Values) {
        model.Changed+= value; 
      }
    }
    remove {
      // The handler is detached from every model currently registered, as well as from the static
      // list.
      changeHandlers-= value;

      foreach (SciModel model in languageModels.Values) {
        model.Changed-= value; 
      }
    }
  }

  ///<summary><p>
  ///<para>
  ///Used to notify <see cref="T:Elrevia.SCI.SciModel" />s that expansions or changes to files have occurred.
  ///</para>
  ///</p></summary>

  void SciModel.FireChangeEvent() {
    foreach (SciModel model in languageModels.Values) {
      model.FireChangeEvent();
    }
  }

  ///<summary>
  ///<para>
  ///Retrieves a collection of <see cref="T:Elrevia.SCI.SciDependency" /> items.
  ///</para>
  ///</summary>
  ///<param name="project">The <see cref="T:Elrevia.SCI.SciProject" /> to search.</param>

  IEnumerable SciModel.GetDependencies(SciProject project) {
    // Results from all models are merged in table order, and no duplicates are removed.
    ArrayList result= new ArrayList();

    foreach (SciModel model in languageModels.Values) {
      // A model that returns null from GetDependencies makes this loop throw.
      foreach(object dependency in model.GetDependencies(project)) {
        result.Add(dependency);
      }
    }

    return result;
  }

  ///<summary>
  ///<para>
  ///Gets a collection of <see cref="T:Elrevia.SCI.SciProject" /> items from all registered models.
  ///</para>
  ///</summary>

  IEnumerable SciModel.Projects() {
    ArrayList result= new ArrayList();

    foreach (SciModel model in languageModels.Values) {
      foreach(object project in model.Projects()) {
        result.Add(project);
      }
    }

    return result;
  }

  void SciModel.Execute(SciBatch batch) {
  }

  ///<summary><p>
  ///<para>
  ///Checks to see if <see cref="T:Elrevia.SCI.SciBatch" />s are in progress.
  ///</para>
  ///</p></summary>

  bool SciModel.IsBatchInProgress() {
    return false;  
  }

  class ModelAccess : SciModelAccess {
    public ModelAccess() {
      SetModel(new ElreviaSciModel());
    }
  }

  static Hashtable languageModels;
  static SciChangeHandler changeHandlers;
}

}
