using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Les correspondants des dossiers (CORRESP) et leurs rôles sur le portail iSuite : l'utilisateur
    /// web d'un correspondant est celui de son email (WEBUSER_ISUITE), ses rôles sur chaque dossier
    /// sont dans WEBUSER_ADRESSE.
    /// </summary>
    public class BRIDATOMetierCorresp
    {
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly BRIDATOTableCorresp tableCorresp;
        private readonly BRIDATOTableWebuser_adresse tableAcces;

        public BRIDATOMetierCorresp(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            tableCorresp = new BRIDATOTableCorresp(cnx);
            tableAcces = new BRIDATOTableWebuser_adresse(cnx);
        }

        /// <summary>
        /// Les dossiers du correspondant : le sien, puis ceux où son utilisateur web a un accès,
        /// chacun avec cet utilisateur et ses rôles sur le dossier (null sans accès). null si le
        /// correspondant n'existe pas.
        /// </summary>
        public Dictionary<BRIDATOEnrAdresse, BRIDATOEnrWebuser_isuite> RecupererCorrespondantRolesParDossier(long corid)
        {
            BRIDATOEnrCorresp correspondant = tableCorresp.SelectUnEnregistrement(corid);
            if (correspondant == null) return null;
            Dictionary<long, BRIDATOEnrWebuser_isuite> roles = new Dictionary<long, BRIDATOEnrWebuser_isuite> { { correspondant.idAdr, null } };
            BRIDATOEnrWebuser_isuite webuser = new BRIDATOMetierIAdmin(cnx).RecupererUtilisateur(correspondant.sEmail);
            if (webuser != null)
            {
                BRIDATOEnrWebuser_adresse filtre = new BRIDATOEnrWebuser_adresse();
                filtre.idWebuser = webuser.idId;
                tableAcces.SQLSelectEnregistrements(new BRIDATOEnrWebuser_adresse[] { filtre });
                foreach (BRIDATOEnrWebuser_adresse acces in tableAcces.enregistrements)
                {
                    // Un objet par dossier : chacun porte ses propres rôles.
                    BRIDATOEnrWebuser_isuite surDossier = new BRIDATOMetierIAdmin(cnx).RecupererUtilisateur(correspondant.sEmail);
                    surDossier.Roles = acces.iRoles;
                    roles[acces.idAdr] = surDossier;
                }
            }
            BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnx);
            return roles.Select(r => new KeyValuePair<BRIDATOEnrAdresse, BRIDATOEnrWebuser_isuite>(metierDossier.getDossier(r.Key, false), r.Value))
                .Where(r => r.Key != null).ToDictionary(r => r.Key, r => r.Value);
        }

        /// <summary>
        /// Les correspondants du dossier, chacun avec son utilisateur web et ses rôles sur ce dossier
        /// (Webuser null s'il n'y a pas d'accès).
        /// </summary>
        public BRIDATOEnrCorresp[] RecupererCorrespondantsAvecRoles(long adrid)
        {
            BRIDATOEnrCorresp filtre = new BRIDATOEnrCorresp();
            filtre.idAdr = adrid;
            tableCorresp.SQLSelectEnregistrements(new BRIDATOEnrCorresp[] { filtre });
            BRIDATOEnrCorresp[] correspondants = tableCorresp.enregistrements;
            foreach (BRIDATOEnrCorresp correspondant in correspondants)
            {
                BRIDATOEnrWebuser_isuite webuser = new BRIDATOMetierIAdmin(cnx).RecupererUtilisateur(correspondant.sEmail);
                BRIDATOEnrWebuser_adresse acces = webuser != null ? getAcces(webuser.idId, adrid) : null;
                if (acces != null)
                {
                    webuser.Roles = acces.iRoles;
                    correspondant.Webuser = webuser;
                }
            }
            return correspondants;
        }

        /// <summary>
        /// Donne au correspondant un accès administrateur au dossier, avec l'utilisateur web de son
        /// email, créé (sans mot de passe) s'il n'existe pas. Le correspondant doit avoir un email.
        /// </summary>
        public void DeclarerCorrespondantAvecRoleAdministrateur(long corid, long adrid)
        {
            BRIDATOEnrCorresp correspondant = getCorrespondant(corid);
            if (string.IsNullOrEmpty(correspondant.sEmail))
                throw new BRIDATOException("Le correspondant " + corid + " n'a pas d'email : il ne peut pas être utilisateur web.");
            BRIDATOEnrWebuser_isuite webuser = new BRIDATOMetierIAdmin(cnx).RecupererUtilisateur(correspondant.sEmail);
            if (webuser == null)
            {
                webuser = new BRIDATOEnrWebuser_isuite();
                webuser.sEmail = correspondant.sEmail;
                webuser = new BRIDATOTableWebuser_isuite(cnx).SauvegardeEnregistrement(webuser);
            }
            BRIDATOEnrWebuser_adresse acces = new BRIDATOEnrWebuser_adresse();
            acces.idWebuser = webuser.idId;
            acces.idAdr = adrid;
            acces.iRoles = (int)BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur;
            tableAcces.SauvegardeEnregistrement(acces);
        }

        /// <summary>
        /// Retire le rôle administrateur du correspondant sur le dossier ; l'accès sans autre rôle
        /// est supprimé.
        /// </summary>
        public void SupprimerRoleAdministrateurDunCorrespondant(long corid, long adrid)
        {
            BRIDATOEnrWebuser_isuite webuser = new BRIDATOMetierIAdmin(cnx).RecupererUtilisateur(getCorrespondant(corid).sEmail);
            BRIDATOEnrWebuser_adresse acces = webuser != null ? getAcces(webuser.idId, adrid) : null;
            if (acces == null) return;
            acces.iRoles &= ~(int)BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur;
            if (acces.iRoles == 0) tableAcces.DeleteEnregistrement(acces.idId);
            else tableAcces.SauvegardeEnregistrement(acces);
        }

        private BRIDATOEnrCorresp getCorrespondant(long corid)
        {
            BRIDATOEnrCorresp correspondant = tableCorresp.SelectUnEnregistrement(corid);
            if (correspondant == null) throw new BRIDATOException("Aucun correspondant n'a l'identifiant " + corid);
            return correspondant;
        }

        private BRIDATOEnrWebuser_adresse getAcces(long idWebuser, long adrid)
        {
            BRIDATOEnrWebuser_adresse acces;
            BRIDATOEnrWebuser_adresse filtre = new BRIDATOEnrWebuser_adresse();
            filtre.idWebuser = idWebuser;
            filtre.idAdr = adrid;
            tableAcces.SQLSelectEnregistrements(new BRIDATOEnrWebuser_adresse[] { filtre });
            return tableAcces.premierEnregistrementExist(out acces) ? acces : null;
        }
    }
}
