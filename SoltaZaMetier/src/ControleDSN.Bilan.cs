/*
 * Reads an XML control report for DSN declarations and stores its anomalies as control results in
 * the dossier. Anomalies whose rubric starts with S10 are parsed once from the whole report and
 * then written for every DECLARATION node. Each declaration's own anomalies are parsed again from
 * a copy of that node. For each declaration, the matching DSN is looked up by its order number and
 * its previous results are deleted. Caller-supplied messages and the AjouterControlesBridato
 * results are then added, and each anomaly is written through the shared Erreur object, which is
 * reset with Raz, filled and passed to EcrireErreur.
 */
using Bridato.UtilsDivers;
using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace SoltaZa.Metier
{
  internal partial class ControleDSN
  {
    /// <summary>
    /// fich is a path given to XmlDocument.Load. When erreursSupplementaires is given, each string
    /// is saved as an extra result for every declaration, with iTypeMsg set to typeMsg. Throws when
    /// a declaration's order number matches no DSN.
    /// </summary>
    private void TraiteXmldsnctl(string fich, IEnumerable<string> erreursSupplementaires = null, int typeMsg = 0)
    {
      var xml = new XmlDocument();
      xml.Load(fich);
      var listeAnomalie = new List<Anomalie>();
      foreach (XmlNode noeud in xml.SelectNodes("//ANOMALIE"))
      {
        var ano = default(Anomalie);
        ano.Rubrique = noeud["RUBRIQUE"].Attributes["CODRUB"].InnerText;
        // Only rubrics whose first dot-separated part is S10 are kept; for example,
        // "S10.G00.01.001" splits to "S10". These are written again under each declaration below.
        if ((ano.Rubrique.Split(new Char[] { '.' })[0]) == "S10")
        {
          ano.LibErreur = "";
          var ctl = listeDsnControle.FirstOrDefault(dc => dc.Segment == ano.Rubrique);
          if (ctl != null)
            ano.LibErreur = ctl.Lib;
          ano.NumLigne = int.Parse(noeud["ERREUR"].Attributes["NUMLIGNE"].InnerText);
          // The label becomes the control's trimmed label (or empty when no control matches the
          // rubric), followed by " (rubric - line)" and a line break.
          ano.LibErreur = ano.LibErreur.Trim() + " (" + ano.Rubrique + " - " + ano.NumLigne.ToString() + ")\r\n";

          var desc = noeud["ERREUR"].Attributes["DESC"].InnerText.Trim();
          // DESC needs two '/' with text before the first; otherwise IndexOf returns -1 and
          // Substring throws. For "E123 / Categorie / Texte", i1 = 5 and i2 = 17. The category is
          // "Categorie", the code is Substring(0, 4) = "E123" (the character just before the first
          // slash is dropped), and the tail is "Texte".
          var i1 = desc.IndexOf("/");
          var i2 = desc.IndexOf("/", i1 + 1);
          ano.Categorie = desc.Substring(i1 + 1, i2 - i1 - 1).Trim();
          ano.LibErreur = ano.LibErreur + ano.Categorie + " (code erreur : " + desc.Substring(0, i1 - 1).Trim() + ")\r\n" + desc.Substring(i2 + 1).Trim();
          ano.Valeur = noeud["RUBRIQUE"].Attributes["VALRUB"].InnerText;
          // An ERRCOD starting with M gives TypeErreur 0 and anything else gives 1. An empty
          // ERRCOD makes Substring throw.
          if ((noeud.Attributes["ERRCOD"].InnerText.Substring(0, 1)) == "M")
            ano.TypeErreur = 0;
          else
            ano.TypeErreur = 1;
          listeAnomalie.Add(ano);
        }
      }

      foreach (XmlNode noeudAnomalie in xml.SelectNodes("//DECLARATION"))
      {
        var xmlDecla = new XmlDocument();
        // The node is copied into its own document so that the "//ANOMALIE" query below searches
        // only this declaration, not the whole report.
        xmlDecla.LoadXml(noeudAnomalie.OuterXml);

        // Récupération de la DSN correspondant au noeud
        var numOrdreDeclaration = noeudAnomalie.Attributes["S20.G00.05.004"].Value;
        // The declaration's S20.G00.05.004 attribute is matched against sNumOrdre in the loaded
        // DSN table.
        var laDsn = metierDsn.MetierAccesDonnees.ContexteDossier.TableDsn.enregistrements.FirstOrDefault(d => d.sNumOrdre == numOrdreDeclaration);

        if (laDsn == null)
          throw new Exception($"Aucune DSN trouvée pour le numéro d'ordre {numOrdreDeclaration}");

        // Suppression des résultats de contrôle présent dans le dossier concernant la dsn
        metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.recupAll();
        // Deleting this DSN's earlier results before inserting means a rerun replaces them instead
        // of adding to them.
        metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.DeleteParDsnId(laDsn.idId);

        if (erreursSupplementaires != null)
          foreach (var newMsg in erreursSupplementaires)
          {
            // Each extra message becomes a result tied to this DSN, with idCible and idId at 0 and
            // an empty segment.
            metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl
            {
              idCible = 0,
              idId = 0,
              iTypeMsg = typeMsg,
              idDsn = laDsn.idId,
              sMsg = newMsg,
              sSegment = ""
            });
          }

        // Ajout des contrôles internes aux résultats
        AjouterControlesBridato(laDsn);

        // Insertion des anomalies dans le dossier des résultats
        foreach (var ano in listeAnomalie)
        {
          // The same S10 anomalies are rewritten for every declaration. Employee and contract are
          // explicitly cleared because these anomalies concern no employee.
          Erreur.Raz();
          Erreur.DeclarationContrat = null;
          Erreur.IdDsn = laDsn.idId;
          Erreur.DeclarationSalarie = null;
          Erreur.LibErreur = ano.LibErreur;
          Erreur.NumLigne = ano.NumLigne;
          Erreur.Rubrique = ano.Rubrique;
          Erreur.Valeur = ano.Valeur;
          Erreur.TypeErreur = ano.TypeErreur;
          EcrireErreur();
        }

        // Récupération des noeuds des anomalies concernant la déclaration
        foreach (XmlNode noeudJour in xmlDecla.SelectNodes("//ANOMALIE"))
        {
          // This repeats the S10 parsing rules, but fills the shared Erreur directly for each
          // anomaly in this declaration.
          Erreur.Raz();
          Erreur.IdDsn = laDsn.idId;
          Erreur.Rubrique = noeudJour["RUBRIQUE"].Attributes["CODRUB"].InnerText;
          var ctl = listeDsnControle.FirstOrDefault(dc => dc.Segment == Erreur.Rubrique);
          Erreur.LibErreur = "";
          if (ctl != null)
            Erreur.LibErreur = ctl.Lib;
          Erreur.NumLigne = int.Parse(noeudJour["ERREUR"].Attributes["NUMLIGNE"].InnerText);
          Erreur.LibErreur = Erreur.LibErreur.Trim() + " (" + Erreur.Rubrique + " - " + Erreur.NumLigne.ToString() + ")\r\n";

          var desc = noeudJour["ERREUR"].Attributes["DESC"].InnerText.Trim();
          var i1 = desc.IndexOf("/");
          var i2 = desc.IndexOf("/", i1 + 1);
          Erreur.Categorie = desc.Substring(i1 + 1, i2 - i1 - 1).Trim();
          Erreur.LibErreur = Erreur.LibErreur + Erreur.Categorie + " (code erreur : " + desc.Substring(0, i1 - 1).Trim() + ")\r\n" + desc.Substring(i2 + 1).Trim();
          Erreur.Valeur = noeudJour["RUBRIQUE"].Attributes["VALRUB"].InnerText;
          if ((noeudJour.Attributes["ERRCOD"].InnerText.Substring(0, 1)) == "M")
            Erreur.TypeErreur = 0;
          else
            Erreur.TypeErreur = 1;

          // A SALARIE child identifies the employee by MATRICULE and, through optional attributes,
          // the contract the anomaly concerns.
          foreach (XmlNode noeudEnvironnment in noeudJour.ChildNodes)
          {
            if (noeudEnvironnment.Name == "SALARIE")
            {
              // The entity form of the DSN is what ListePourValeurDsn receives when comparing
              // attribute values.
              var dsn = BRIDATOTableDsn.EnrToEntite(laDsn);
              // recuperer la decla salarie
              Erreur.DeclarationSalarie = metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationSalarie.enregistrements.FirstOrDefault(t => t.idDsn == laDsn.idId && t.sCode == noeudEnvironnment.Attributes["MATRICULE"].InnerText);

              // DeclarationSalarie may be null when no employee has that MATRICULE in this
              // declaration; no contract is then selected.
              IEnumerable<BRIDATOEnrDeclaration_contrat> declarationContrats = metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat.enregistrements.Where(d => d.idDsn == laDsn.idId && Erreur.DeclarationSalarie != null && d.idSal == Erreur.DeclarationSalarie.idSal).ToList();
              // Only service lines whose idDc is one of the employee's contracts are kept. Both
              // lists are materialised with ToList before being narrowed.
              IEnumerable<BRIDATOEnrLigne_service> ligneServices = metierDsn.MetierAccesDonnees.ContexteDossier.TableLigneService.enregistrements.Where(ls => declarationContrats.Any(dc => dc.idId == ls.idDc)).ToList(); 
              if (noeudEnvironnment.Attributes != null)
              {
                // Recupération pour la declaration de l'anomalie le contrat en fonction des attributs trouvés dans le noeud Salarie
                string debutContrat = noeudEnvironnment.Attributes["DATDEBCONTRAT"] == null ? string.Empty : noeudEnvironnment.Attributes["DATDEBCONTRAT"].Value;
                string numContrat = noeudEnvironnment.Attributes["NUMCONTRAT"] == null ? string.Empty : noeudEnvironnment.Attributes["NUMCONTRAT"].Value;
                string libelleEmploi = noeudEnvironnment.Attributes["LIBEMPLOI"] == null ? string.Empty : noeudEnvironnment.Attributes["LIBEMPLOI"].Value;

                // Each attribute that is present narrows both lists in turn, using the control for
                // its segment: the start date with S21.G00.40.001, the contract number with
                // S21.G00.40.009, and the job label with S21.G00.40.006.
                if (!string.IsNullOrEmpty(debutContrat))
                {
                  var dsnControle = listeDsnControle.FirstOrDefault(dc => dc.Segment == "S21.G00.40.001");
                  ligneServices = ListePourValeurDsn(ligneServices, dsnControle, debutContrat, dsn);
                  declarationContrats = ListePourValeurDsn(declarationContrats, dsnControle, debutContrat, dsn);
                }
                if (!string.IsNullOrEmpty(numContrat))
                {
                  var dsnControle = listeDsnControle.FirstOrDefault(dc => dc.Segment == "S21.G00.40.009");
                  ligneServices = ListePourValeurDsn(ligneServices, dsnControle, numContrat, dsn);
                  declarationContrats = ListePourValeurDsn(declarationContrats, dsnControle, numContrat, dsn);
                }
                if (!string.IsNullOrEmpty(libelleEmploi))
                {
                  var dsnControle = listeDsnControle.FirstOrDefault(dc => dc.Segment == "S21.G00.40.006");
                  ligneServices = ListePourValeurDsn(ligneServices, dsnControle, libelleEmploi, dsn);
                  declarationContrats = ListePourValeurDsn(declarationContrats, dsnControle, libelleEmploi, dsn);
                }
                // A single remaining service line wins, and its contract is found through idDc.
                // Otherwise, a single remaining contract is used without a service line. When
                // several or none remain, neither is set here.
                if (ligneServices.Count() == 1)
                {
                  Erreur.LigneService = ligneServices.First();
                  Erreur.DeclarationContrat = metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat.enregistrements.FirstOrDefault(dc => dc.idId == Erreur.LigneService.idDc);
                }
                else if (declarationContrats.Count() == 1)
                {
                  Erreur.LigneService = null;
                  Erreur.DeclarationContrat = declarationContrats.First();
                }
              }
            }
          }
          // The anomaly is written even when no SALARIE child or no matching employee was found.
          EcrireErreur();
        }
      }
    }
  }
}
