using System.IO;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Place du tampon de signature sur la page : la valeur passe à l'hôte comme un entier, son
    /// ordre ne change plus. positionDefaut est le bas à droite.
    /// </summary>
    public enum BRIDATOEnumPositionJSE
    {
        positionDefaut = 0,
        hautGauche = 1,
        hautDroite = 2,
        basGauche = 3,
        basDroite = 4
    }

    /// <summary>
    /// Page (1 la première, -1 la dernière) et place du tampon des signatures.
    /// </summary>
    public class BRIDATOPositionTamponJSE
    {
        public int page { get; set; }
        public BRIDATOEnumPositionJSE position { get; set; }

        public BRIDATOPositionTamponJSE(int page, BRIDATOEnumPositionJSE position)
        {
            this.page = page;
            this.position = position;
        }
    }

    /// <summary>
    /// Un signataire : le service de signature lui envoie le lien où il signe.
    /// </summary>
    public class BRIDATOSignataireJSE
    {
        public string prenom { get; private set; }
        public string nom { get; private set; }
        public string email { get; private set; }
        public string mobile { get; private set; }

        public BRIDATOSignataireJSE(string prenom, string nom, string email, string mobile)
        {
            this.prenom = prenom;
            this.nom = nom;
            this.email = email;
            this.mobile = mobile;
        }
    }

    /// <summary>
    /// Un document de la GED à faire signer : son nom, son fichier PDF vérifié et son identifiant.
    /// </summary>
    public class BRIDATOSigneFileJSE
    {
        public string nom { get; private set; }
        public FileInfo fichier { get; private set; }
        public long daaId { get; private set; }

        public BRIDATOSigneFileJSE(string nom, FileInfo fichier, long daaId)
        {
            this.nom = nom;
            this.fichier = fichier;
            this.daaId = daaId;
        }
    }

    /// <summary>
    /// Un fichier à sceller : le chemin d'origine, le PDF vérifié envoyé au service, le fichier
    /// scellé à écrire et le nom d'origine du document.
    /// </summary>
    public class BRIDATOScelleFileJSE
    {
        public string sFichierSource { get; private set; }
        public FileInfo fichier { get; private set; }
        public FileInfo destination { get; private set; }
        public string nomOriginal { get; private set; }

        public BRIDATOScelleFileJSE(string sFichierSource, FileInfo fichier, FileInfo destination, string nomOriginal)
        {
            this.sFichierSource = sFichierSource;
            this.fichier = fichier;
            this.destination = destination;
            this.nomOriginal = nomOriginal;
        }
    }

    /// <summary>
    /// Le résultat d'une signature ou d'un scellement pour un document : la transaction du
    /// service, son état ("draft", "inprogress", "finished", "refused", "error"), les liens envoyés
    /// aux signataires, le fichier scellé écrit, ou le message d'erreur.
    /// </summary>
    public class BRIDATORetourSignature
    {
        public long daaId { get; set; }
        public string sNom { get; set; }
        public string idTransaction { get; set; }
        public string etat { get; set; }
        public string[] urlsSignature { get; set; }
        public string sFichier { get; set; }
        public string sMessage { get; set; }
    }
}
