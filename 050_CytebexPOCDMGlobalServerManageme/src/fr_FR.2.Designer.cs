namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    using System;
    
    
    internal partial class fr_FR {
        
        internal static string NoRecordsToTrimReqdAmt {
            get {
                return ResourceManager.GetString("NoRecordsToTrimReqdAmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Aucun enregistrement disponible..
        /// </summary>
        internal static string NoRecordsToTrimRetain {
            get {
                return ResourceManager.GetString("NoRecordsToTrimRetain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Le nombre de tests stockés est inférieur au réglage du seuil..
        /// </summary>
        internal static string NoRecordsToTrimThresholdSetting {
            get {
                return ResourceManager.GetString("NoRecordsToTrimThresholdSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Aucune réponse..
        /// </summary>
        internal static string NoResponse {
            get {
                return ResourceManager.GetString("NoResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Pas de réponse de l’hôte..
        /// </summary>
        internal static string NoResponseFromHost {
            get {
                return ResourceManager.GetString("NoResponseFromHost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à N. hautes.
        /// </summary>
        internal static string NormalHigh {
            get {
                return ResourceManager.GetString("NormalHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à N. basses.
        /// </summary>
        internal static string NormalLow {
            get {
                return ResourceManager.GetString("NormalLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à N. le plus haut.
        /// </summary>
        internal static string NormalMax {
            get {
                return ResourceManager.GetString("NormalMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à N. le plus bas.
        /// </summary>
        internal static string NormalMin {
            get {
                return ResourceManager.GetString("NormalMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Intervalle normal.
        /// </summary>
        internal static string NormalRange {
            get {
                return ResourceManager.GetString("NormalRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Sans encodage de sécurité.
        /// </summary>
        internal static string NoSecurityEncryption {
            get {
                return ResourceManager.GetString("NoSecurityEncryption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Pas confirmé.
        /// </summary>
        internal static string NotAcknowledged {
            get {
                return ResourceManager.GetString("NotAcknowledged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à N/A.
        /// </summary>
        internal static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Non configuré.
        /// </summary>
        internal static string NotConfigured {
            get {
                return ResourceManager.GetString("NotConfigured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Pas téléchargé.
        /// </summary>
        internal static string NotDownloaded {
            get {
                return ResourceManager.GetString("NotDownloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Notes.
        /// </summary>
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Soignant.
        /// </summary>
        internal static string NotificationCaregiver {
            get {
                return ResourceManager.GetString("NotificationCaregiver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Commentaire.
        /// </summary>
        internal static string NotificationComment {
            get {
                return ResourceManager.GetString("NotificationComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Heure.
        /// </summary>
        internal static string NotificationTime {
            get {
                return ResourceManager.GetString("NotificationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Non envoyé.
        /// </summary>
        internal static string NotSent {
            get {
                return ResourceManager.GetString("NotSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Non pris en charge;.
        /// </summary>
        internal static string Notsupported_semicolon {
            get {
                return ResourceManager.GetString("Notsupported_semicolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Type d&apos;alerte non pris en charge;.
        /// </summary>
        internal static string Notsupportedalerttype {
            get {
                return ResourceManager.GetString("Notsupportedalerttype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Aucune validation appliquée.
        /// </summary>
        internal static string NoValidationApplied {
            get {
                return ResourceManager.GetString("NoValidationApplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Novembre.
        /// </summary>
        internal static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        internal static string NTestshaveNoUnacknowledgedAlerts {
            get {
                return ResourceManager.GetString("NTestshaveNoUnacknowledgedAlerts", resourceCulture);
            }
        }
        
        internal static string NTestshaveUnacknowledgedAlerts {
            get {
                return ResourceManager.GetString("NTestshaveUnacknowledgedAlerts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Non envoyé.
        /// </summary>
        internal static string NTestsLISStatusNotSent {
            get {
                return ResourceManager.GetString("NTestsLISStatusNotSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Attente de réponse.
        /// </summary>
        internal static string NTestsLISStatusPendingAwaitingResponse {
            get {
                return ResourceManager.GetString("NTestsLISStatusPendingAwaitingResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rejeté.
        /// </summary>
        internal static string NTestsLISStatusRejected {
            get {
                return ResourceManager.GetString("NTestsLISStatusRejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Envoyé.
        /// </summary>
        internal static string NTestsLISStatusSent {
            get {
                return ResourceManager.GetString("NTestsLISStatusSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à N. 
        ///de
        ///tests non envoyés en raison de 
        ///comp de prof incorr.
        /// </summary>
        internal static string NTestsNotControlCalverProf {
            get {
                return ResourceManager.GetString("NTestsNotControlCalverProf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro 1.
        /// </summary>
        internal static string Number1 {
            get {
                return ResourceManager.GetString("Number1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro 12.
        /// </summary>
        internal static string Number12 {
            get {
                return ResourceManager.GetString("Number12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro 2.
        /// </summary>
        internal static string Number2 {
            get {
                return ResourceManager.GetString("Number2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro 24.
        /// </summary>
        internal static string Number24 {
            get {
                return ResourceManager.GetString("Number24", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro 3.
        /// </summary>
        internal static string Number3 {
            get {
                return ResourceManager.GetString("Number3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro 4.
        /// </summary>
        internal static string Number4 {
            get {
                return ResourceManager.GetString("Number4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro 6.
        /// </summary>
        internal static string Number6 {
            get {
                return ResourceManager.GetString("Number6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro : 8.
        /// </summary>
        internal static string Number8 {
            get {
                return ResourceManager.GetString("Number8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numérique.
        /// </summary>
        internal static string Numeric {
            get {
                return ResourceManager.GetString("Numeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numérique uniquement.
        /// </summary>
        internal static string NumericOnly {
            get {
                return ResourceManager.GetString("NumericOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Infirmière_residente.
        /// </summary>
        internal static string NurseMgr {
            get {
                return ResourceManager.GetString("NurseMgr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Entrée d&apos;informations incorrecte - &lt;condition&gt; ne peut pas avoir la valeur &lt;XX&gt; lorsque &lt;condition&gt; est &lt;erreur&gt;.
        /// </summary>
        internal static string ObservationMessageErrorAlert {
            get {
                return ResourceManager.GetString("ObservationMessageErrorAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Se produit.
        /// </summary>
        internal static string Occurs {
            get {
                return ResourceManager.GetString("Occurs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Se produit chaque.
        /// </summary>
        internal static string OccursEvery {
            get {
                return ResourceManager.GetString("OccursEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Se produit une fois à.
        /// </summary>
        internal static string OccursOnceAt {
            get {
                return ResourceManager.GetString("OccursOnceAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Critère dupliqué..
        /// </summary>
        internal static string OCM_Cri_AddErr_Duplicate {
            get {
                return ResourceManager.GetString("OCM_Cri_AddErr_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Cliquez sur Retour et donnez un nom de critère unique..
        /// </summary>
        internal static string OCM_Cri_AddErr_Duplicate_help {
            get {
                return ResourceManager.GetString("OCM_Cri_AddErr_Duplicate_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Critère attribué à un profil..
        /// </summary>
        internal static string OCM_Cri_DeleteErr_ProfileAssigned {
            get {
                return ResourceManager.GetString("OCM_Cri_DeleteErr_ProfileAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Affectez le profil à un autre critère puis réessayez..
        /// </summary>
        internal static string OCM_Cri_DeleteErr_ProfileAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Cri_DeleteErr_ProfileAssigned_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à DMO.
        /// </summary>
        internal static string OCM_DMO {
            get {
                return ResourceManager.GetString("OCM_DMO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à DPO.
        /// </summary>
        internal static string OCM_DPO {
            get {
                return ResourceManager.GetString("OCM_DPO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ELS.
        /// </summary>
        internal static string OCM_ELS {
            get {
                return ResourceManager.GetString("OCM_ELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Données externes reçues.
        /// </summary>
        internal static string OCM_ExternalDataEvt {
            get {
                return ResourceManager.GetString("OCM_ExternalDataEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Instrument reçu - Certification du collecteur.
        /// </summary>
        internal static string OCM_InstEvt {
            get {
                return ResourceManager.GetString("OCM_InstEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Une erreur inconnue s’est produite lors de la recherche ou du traitement de l’ID du profil sélectionné..
        /// </summary>
        internal static string OCM_InvalidProfileID {
            get {
                return ResourceManager.GetString("OCM_InvalidProfileID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Une erreur inconnue s’est produite lors de l’accès au Suivi des opérateurs pour obtenir le tracker en cours..
        /// </summary>
        internal static string OCM_InvalidTrackerID {
            get {
                return ResourceManager.GetString("OCM_InvalidTrackerID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à LQC.
        /// </summary>
        internal static string OCM_LQC {
            get {
                return ResourceManager.GetString("OCM_LQC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Certification manuelle de l’opérateur.
        /// </summary>
        internal static string OCM_ManualEvt {
            get {
                return ResourceManager.GetString("OCM_ManualEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Aucune information disponible pour ce critère..
        /// </summary>
        internal static string OCM_NotFoundCriteriaID {
            get {
                return ResourceManager.GetString("OCM_NotFoundCriteriaID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Aucune information disponible sur ce profil..
        /// </summary>
        internal static string OCM_NotFoundProfileID {
            get {
                return ResourceManager.GetString("OCM_NotFoundProfileID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Modification de l’opérateur vers un autre département.
        /// </summary>
        internal static string OCM_OperatorChangeDepartment {
            get {
                return ResourceManager.GetString("OCM_OperatorChangeDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Profil attribué..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_LocAssigned {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_LocAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Affectez l&apos;emplacement à un autre profil puis réessayez..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_LocAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_LocAssigned_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Profil attribué à l&apos;opérateur..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OpeAssigned {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OpeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Affectez un autre profil à l&apos;opérateur puis réessayez..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OpeAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OpeAssigned_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Profil attribué à l&apos;organisation..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OrgDflt {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OrgDflt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Définissez un autre profil par défaut puis réessayez..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OrgDflt_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OrgDflt_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Impossible de trouver le profil. La date d’entrée en vigueur n’a peut-être pas été atteinte..
        /// </summary>
        internal static string OCM_Pro_ProfileNotFound {
            get {
                return ResourceManager.GetString("OCM_Pro_ProfileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Profil dupliqué..
        /// </summary>
        internal static string OCM_Pro_SaveErr_Duplicate {
            get {
                return ResourceManager.GetString("OCM_Pro_SaveErr_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Cliquez sur Retour et donnez un nom de profil unique..
        /// </summary>
        internal static string OCM_Pro_SaveErr_Duplicate_help {
            get {
                return ResourceManager.GetString("OCM_Pro_SaveErr_Duplicate_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Source du profil.
        /// </summary>
        internal static string OCM_ProfileSource {
            get {
                return ResourceManager.GetString("OCM_ProfileSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à QZC.
        /// </summary>
        internal static string OCM_QZC {
            get {
                return ResourceManager.GetString("OCM_QZC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Source du profil de recertification.
        /// </summary>
        internal static string OCM_RecertProfileSource {
            get {
                return ResourceManager.GetString("OCM_RecertProfileSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Résultat QC.
        /// </summary>
        internal static string OCM_ResultQC {
            get {
                return ResourceManager.GetString("OCM_ResultQC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Résultat du test.
        /// </summary>
        internal static string OCM_ResultTRN {
            get {
                return ResourceManager.GetString("OCM_ResultTRN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à RGC.
        /// </summary>
        internal static string OCM_RGC {
            get {
                return ResourceManager.GetString("OCM_RGC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à RKC.
        /// </summary>
        internal static string OCM_RKC {
            get {
                return ResourceManager.GetString("OCM_RKC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à RPC.
        /// </summary>
        internal static string OCM_RPC {
            get {
                return ResourceManager.GetString("OCM_RPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à TCC.
        /// </summary>
        internal static string OCM_TCC {
            get {
                return ResourceManager.GetString("OCM_TCC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Résultat du test.
        /// </summary>
        internal static string OCM_TestResultEvt {
            get {
                return ResourceManager.GetString("OCM_TestResultEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à TMTC.
        /// </summary>
        internal static string OCM_TMTC {
            get {
                return ResourceManager.GetString("OCM_TMTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Certifié automatiquement.
        /// </summary>
        internal static string OCM_Trk_AutoCertified {
            get {
                return ResourceManager.GetString("OCM_Trk_AutoCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Suivi des profils des opérateurs supprimé.
        /// </summary>
        internal static string OCM_Trk_DeleteOprTracker {
            get {
                return ResourceManager.GetString("OCM_Trk_DeleteOprTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Impossible de supprimer le profil de suivi des opérateurs..
        /// </summary>
        internal static string OCM_Trk_DeleteProfileError {
            get {
                return ResourceManager.GetString("OCM_Trk_DeleteProfileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Critères de compétences modifiés.
        /// </summary>
        internal static string OCM_Trk_EditOprCompetencyCriteria {
            get {
                return ResourceManager.GetString("OCM_Trk_EditOprCompetencyCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Certification manuelle.
        /// </summary>
        internal static string OCM_Trk_ManuallyCertified {
            get {
                return ResourceManager.GetString("OCM_Trk_ManuallyCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Critères.
        /// </summary>
        internal static string OCMCriteria {
            get {
                return ResourceManager.GetString("OCMCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Profil.
        /// </summary>
        internal static string OCMProfile {
            get {
                return ResourceManager.GetString("OCMProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Octobre.
        /// </summary>
        internal static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à DO.
        /// </summary>
        internal static string OD {
            get {
                return ResourceManager.GetString("OD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Impair.
        /// </summary>
        internal static string Odd {
            get {
                return ResourceManager.GetString("Odd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à De.
        /// </summary>
        internal static string Of {
            get {
                return ResourceManager.GetString("Of", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à de chaque.
        /// </summary>
        internal static string ofevery {
            get {
                return ResourceManager.GetString("ofevery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Arrêt.
        /// </summary>
        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à OK.
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Ancienne valeur.
        /// </summary>
        internal static string OldValue {
            get {
                return ResourceManager.GetString("OldValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Marche.
        /// </summary>
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à marche.
        /// </summary>
        internal static string on_lower {
            get {
                return ResourceManager.GetString("on_lower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Un jour.
        /// </summary>
        internal static string OneDay {
            get {
                return ResourceManager.GetString("OneDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Une fois.
        /// </summary>
        internal static string Onetime {
            get {
                return ResourceManager.GetString("Onetime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Une fois.
        /// </summary>
        internal static string OnetimeOccurrence {
            get {
                return ResourceManager.GetString("OnetimeOccurrence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Aide à l&apos;écran.
        /// </summary>
        internal static string OnScreenHelp {
            get {
                return ResourceManager.GetString("OnScreenHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Contrôle de la CCN Secteur.
        /// </summary>
        internal static string OPCCCheckDigit {
            get {
                return ResourceManager.GetString("OPCCCheckDigit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Documentation opérateur des valeurs d&apos;alerte.
        /// </summary>
        internal static string OpDocumentationofAlertValues {
            get {
                return ResourceManager.GetString("OpDocumentationofAlertValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Documentation opérateur des valeurs aberrantes OC.
        /// </summary>
        internal static string OpDocumentationQCOutliers {
            get {
                return ResourceManager.GetString("OpDocumentationQCOutliers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Système ouvert.
        /// </summary>
        internal static string OpenSystem {
            get {
                return ResourceManager.GetString("OpenSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Opérateur.
        /// </summary>
        internal static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Lieu de résidence.
        /// </summary>
        internal static string Operator_HomeLocation_1 {
            get {
                return ResourceManager.GetString("Operator_HomeLocation_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID Opérateur.
        /// </summary>
        internal static string Operator_ID_1 {
            get {
                return ResourceManager.GetString("Operator_ID_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom de l&apos;employé.
        /// </summary>
        internal static string Operator_Name_FirstName_MiddleName_LastName_3 {
            get {
                return ResourceManager.GetString("Operator_Name_FirstName_MiddleName_LastName_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Modèle de certificat d&apos;opérateur.
        /// </summary>
        internal static string OperatorCertificateTemplate {
            get {
                return ResourceManager.GetString("OperatorCertificateTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Certification opérateur due.
        /// </summary>
        internal static string OperatorCertificationDue {
            get {
                return ResourceManager.GetString("OperatorCertificationDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Certification opérateur expirée.
        /// </summary>
        internal static string OperatorCertificationExpired {
            get {
                return ResourceManager.GetString("OperatorCertificationExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rapport certification opérateur.
        /// </summary>
        internal static string OperatorCertificationReport {
            get {
                return ResourceManager.GetString("OperatorCertificationReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Opérateur certifié.
        /// </summary>
        internal static string OperatorCertified {
            get {
                return ResourceManager.GetString("OperatorCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rapport de l’historique de compétences de l’opérateur.
        /// </summary>
        internal static string OperatorCompetencyHistoryReport {
            get {
                return ResourceManager.GetString("OperatorCompetencyHistoryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rapport de compétence opérateur.
        /// </summary>
        internal static string OperatorCompetencyProgressReport {
            get {
                return ResourceManager.GetString("OperatorCompetencyProgressReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Demande d&apos;édition de l&apos;opérateur envoyée. .
        /// </summary>
        internal static string OperatorEditSubmissionsuccessful {
            get {
                return ResourceManager.GetString("OperatorEditSubmissionsuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Événements de l’opérateur.
        /// </summary>
        internal static string OperatorEvents {
            get {
                return ResourceManager.GetString("OperatorEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à {0} jours après l’expiration de la certification, l’opérateur sera verrouillé(e)..
        /// </summary>
        internal static string OperatorExpirationWarning {
            get {
                return ResourceManager.GetString("OperatorExpirationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID opérateur.
        /// </summary>
        internal static string OperatorID {
            get {
                return ResourceManager.GetString("OperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID de l’opérateur.
        /// </summary>
        internal static string OperatorID_1 {
            get {
                return ResourceManager.GetString("OperatorID_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Opérateur : méthode d&apos;entrée de l&apos;ID.
        /// </summary>
        internal static string OperatorIDEntryMethod {
            get {
                return ResourceManager.GetString("OperatorIDEntryMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Opérateur : type de saisie de l&apos;ID.
        /// </summary>
        internal static string OperatorIDInputType {
            get {
                return ResourceManager.GetString("OperatorIDInputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rapport liste opérateur.
        /// </summary>
        internal static string OperatorListReport {
            get {
                return ResourceManager.GetString("OperatorListReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Opérateur verrouillé.
        /// </summary>
        internal static string OperatorLockout {
            get {
                return ResourceManager.GetString("OperatorLockout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom de l’opérateur.
        /// </summary>
        internal static string OperatorName {
            get {
                return ResourceManager.GetString("OperatorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom de l’opérateur.
        /// </summary>
        internal static string OperatorName_1 {
            get {
                return ResourceManager.GetString("OperatorName_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Opérateurs.
        /// </summary>
        internal static string Operators {
            get {
                return ResourceManager.GetString("Operators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Paramètres de l&apos;opérateur.
        /// </summary>
        internal static string OperatorSettings {
            get {
                return ResourceManager.GetString("OperatorSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Statut opérateur.
        /// </summary>
        internal static string OperatorStatus {
            get {
                return ResourceManager.GetString("OperatorStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Statut de l’opérateur.
        /// </summary>
        internal static string OperatorStatus_1 {
            get {
                return ResourceManager.GetString("OperatorStatus_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Dernière mise à jour des paramètres de l’opérateur.
        /// </summary>
        internal static string OperatorUpdateTime {
            get {
                return ResourceManager.GetString("OperatorUpdateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Extraction installation de travail opérateur.
        /// </summary>
        internal static string OperatorWorkFacilityExtract {
            get {
                return ResourceManager.GetString("OperatorWorkFacilityExtract", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID opérateur.
        /// </summary>
        internal static string OpID {
            get {
                return ResourceManager.GetString("OpID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom de l’opérateur.
        /// </summary>
        internal static string OpName {
            get {
                return ResourceManager.GetString("OpName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Option.
        /// </summary>
        internal static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Facultatif.
        /// </summary>
        internal static string Optional {
            get {
                return ResourceManager.GetString("Optional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à No commande / No accession.
        /// </summary>
        internal static string OrderNoAccessionNo {
            get {
                return ResourceManager.GetString("OrderNoAccessionNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro de commande.
        /// </summary>
        internal static string OrderNumber {
            get {
                return ResourceManager.GetString("OrderNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Médecin prescripteur.
        /// </summary>
        internal static string OrderPhysician {
            get {
                return ResourceManager.GetString("OrderPhysician", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Organisation.
        /// </summary>
        internal static string Organization {
            get {
                return ResourceManager.GetString("Organization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Organisation par défaut.
        /// </summary>
        internal static string OrganizationDefault {
            get {
                return ResourceManager.GetString("OrganizationDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Profil par défaut de l&apos;organisation.
        /// </summary>
        internal static string OrganizationDefaultProfile {
            get {
                return ResourceManager.GetString("OrganizationDefaultProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Infos organisation.
        /// </summary>
        internal static string OrganizationInfo {
            get {
                return ResourceManager.GetString("OrganizationInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Date de la certification originale.
        /// </summary>
        internal static string OriginalCertificationDate {
            get {
                return ResourceManager.GetString("OriginalCertificationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Date certification originale.
        /// </summary>
        internal static string OriginalCertificationDate_1 {
            get {
                return ResourceManager.GetString("OriginalCertificationDate_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Date de certification originale.
        /// </summary>
        internal static string OriginalCertifiedDate {
            get {
                return ResourceManager.GetString("OriginalCertifiedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ORU^R30.
        /// </summary>
        internal static string ORUR30 {
            get {
                return ResourceManager.GetString("ORUR30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ORU^R31.
        /// </summary>
        internal static string ORUR31 {
            get {
                return ResourceManager.GetString("ORUR31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Autres.
        /// </summary>
        internal static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Sortant.
        /// </summary>
        internal static string OutBound {
            get {
                return ResourceManager.GetString("OutBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Hors fourchette critique.
        /// </summary>
        internal static string OutOfCriticalRange {
            get {
                return ResourceManager.GetString("OutOfCriticalRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Hors intervalle.
        /// </summary>
        internal static string OutOfRange {
            get {
                return ResourceManager.GetString("OutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Alerte : Hors fourchette.
        /// </summary>
        internal static string OutOfRangeAlert {
            get {
                return ResourceManager.GetString("OutOfRangeAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Test : Hors fourchette.
        /// </summary>
        internal static string OutOfRangeTest {
            get {
                return ResourceManager.GetString("OutOfRangeTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Résultats.
        /// </summary>
        internal static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Hors fourchette.
        /// </summary>
        internal static string OutsideRange {
            get {
                return ResourceManager.GetString("OutsideRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Informations sur l’application installée.
        /// </summary>
        internal static string OverallInstalledApplication {
            get {
                return ResourceManager.GetString("OverallInstalledApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Cartouche remplie en excès.
        /// </summary>
        internal static string OverfilledCartridge {
            get {
                return ResourceManager.GetString("OverfilledCartridge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID du lot.
        /// </summary>
        internal static string PackageID {
            get {
                return ResourceManager.GetString("PackageID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Page.
        /// </summary>
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Panel.
        /// </summary>
        internal static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom des panneaux.
        /// </summary>
        internal static string PanelName {
            get {
                return ResourceManager.GetString("PanelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Notes de l&apos;écran.
        /// </summary>
        internal static string PanelNotes {
            get {
                return ResourceManager.GetString("PanelNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Panneaux.
        /// </summary>
        internal static string Panels {
            get {
                return ResourceManager.GetString("Panels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Groupe de paramètres.
        /// </summary>
        internal static string ParameterGroup {
            get {
                return ResourceManager.GetString("ParameterGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Paramètres.
        /// </summary>
        internal static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }
        
        internal static string Parity {
            get {
                return ResourceManager.GetString("Parity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Dossiers des tests stockés.
        /// </summary>
        internal static string PartitionStatsTestRecords {
            get {
                return ResourceManager.GetString("PartitionStatsTestRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Pass.
        /// </summary>
        internal static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Validé(e).
        /// </summary>
        internal static string Passed {
            get {
                return ResourceManager.GetString("Passed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Passed ID Validation.
        /// </summary>
        internal static string PassedIDValidation {
            get {
                return ResourceManager.GetString("PassedIDValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Passed Lot Num Validation.
        /// </summary>
        internal static string PassedLotNumValidation {
            get {
                return ResourceManager.GetString("PassedLotNumValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Tests QC réussis.
        /// </summary>
        internal static string PassedQCTests {
            get {
                return ResourceManager.GetString("PassedQCTests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Réussite/Échec.
        /// </summary>
        internal static string PassFailslash {
            get {
                return ResourceManager.GetString("PassFailslash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Phrase secrète.
        /// </summary>
        internal static string Passphrase {
            get {
                return ResourceManager.GetString("Passphrase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Mot de passe.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Le mot de passe a été modifié avec succès.
        ///Connectez-vous avec le nouveau mot de passe..
        /// </summary>
        internal static string Password_ChangeSuccess {
            get {
                return ResourceManager.GetString("Password_ChangeSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à 1) Le mot de passe doit comporter au moins 6 caractères. 2) Le mot de passe doit comporter au moins une lettre majuscule et une lettre minuscule..
        /// </summary>
        internal static string Password_Complexity {
            get {
                return ResourceManager.GetString("Password_Complexity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Un e-mail contenant le nouveau mot de passe a été envoyé..
        /// </summary>
        internal static string Password_EmailSent {
            get {
                return ResourceManager.GetString("Password_EmailSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Votre mot de passe a expiré.
        ///Changez le avant de poursuivre..
        /// </summary>
        internal static string Password_Expired {
            get {
                return ResourceManager.GetString("Password_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Mot de passe non valide..
        /// </summary>
        internal static string Password_Invalid {
            get {
                return ResourceManager.GetString("Password_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nouveau mot de passe/Confirmer le mot de passe Ne correspond pas..
        /// </summary>
        internal static string Password_NewPasswordMissmatch {
            get {
                return ResourceManager.GetString("Password_NewPasswordMissmatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Les mots de passe saisis ne correspondent pas..
        /// </summary>
        internal static string Password_NotMatch {
            get {
                return ResourceManager.GetString("Password_NotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Impossible de réinitialiser votre mot de passe.
        /// </summary>
        internal static string Password_ResetError {
            get {
                return ResourceManager.GetString("Password_ResetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à L&apos;utilisateur ne possède aucun compte e-mail configuré!. Votre mot de passe n&apos;a pas été réinitialisé..
        /// </summary>
        internal static string Password_ResetNoEmail {
            get {
                return ResourceManager.GetString("Password_ResetNoEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Test.
        /// </summary>
        internal static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ADT de test.
        /// </summary>
        internal static string PatientADT {
            get {
                return ResourceManager.GetString("PatientADT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Crt test.
        /// </summary>
        internal static string PatientControlSettings {
            get {
                return ResourceManager.GetString("PatientControlSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Infos test.
        /// </summary>
        internal static string PatientDetails {
            get {
                return ResourceManager.GetString("PatientDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Date de naissance du patient.
        /// </summary>
        internal static string PatientDOB {
            get {
                return ResourceManager.GetString("PatientDOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom complet du patient.
        /// </summary>
        internal static string PatientFullName {
            get {
                return ResourceManager.GetString("PatientFullName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Sexe du patient.
        /// </summary>
        internal static string PatientGender {
            get {
                return ResourceManager.GetString("PatientGender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID patient.
        /// </summary>
        internal static string PatientID {
            get {
                return ResourceManager.GetString("PatientID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID patient 1.
        /// </summary>
        internal static string PatientID1 {
            get {
                return ResourceManager.GetString("PatientID1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID patient 2.
        /// </summary>
        internal static string PatientID2 {
            get {
                return ResourceManager.GetString("PatientID2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID 3 du patient.
        /// </summary>
        internal static string PatientID3 {
            get {
                return ResourceManager.GetString("PatientID3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Confirmation d&apos;ID patient.
        /// </summary>
        internal static string PatientIDConfirmation {
            get {
                return ResourceManager.GetString("PatientIDConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Identifiant du patient.
        /// </summary>
        internal static string PatientIdentifier {
            get {
                return ResourceManager.GetString("PatientIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Erreurs de saisie de l&apos;ID patient.
        /// </summary>
        internal static string PatientIDEntryErrors {
            get {
                return ResourceManager.GetString("PatientIDEntryErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Méthode d&apos;entrée de l&apos;ID du patient.
        /// </summary>
        internal static string PatientIDEntryMethod {
            get {
                return ResourceManager.GetString("PatientIDEntryMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom complet du patient.
        /// </summary>
        internal static string PatientIDFullName_3 {
            get {
                return ResourceManager.GetString("PatientIDFullName_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID du patient - Chiffres de gauche.
        /// </summary>
        internal static string PatientIDLeadingDigits {
            get {
                return ResourceManager.GetString("PatientIDLeadingDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID des patients.
        /// </summary>
        internal static string PatientIDs {
            get {
                return ResourceManager.GetString("PatientIDs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID patient analysé.
        /// </summary>
        internal static string PatientIDScanned {
            get {
                return ResourceManager.GetString("PatientIDScanned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à ID du patient - Chiffres de droite.
        /// </summary>
        internal static string PatientIDTrailingDigits {
            get {
                return ResourceManager.GetString("PatientIDTrailingDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Contrôle des ID des patients.
        /// </summary>
        internal static string PatientIDVerified {
            get {
                return ResourceManager.GetString("PatientIDVerified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rapport Liste des patients.
        /// </summary>
        internal static string PatientListReport {
            get {
                return ResourceManager.GetString("PatientListReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Lieu.
        /// </summary>
        internal static string PatientLocation {
            get {
                return ResourceManager.GetString("PatientLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Nom du patient.
        /// </summary>
        internal static string PatientName {
            get {
                return ResourceManager.GetString("PatientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Numéro de téléphone du patient.
        /// </summary>
        internal static string PatientPhone {
            get {
                return ResourceManager.GetString("PatientPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Patrons de reconnaissance d’alerte.
        /// </summary>
        internal static string PatientResultsAMRFlags {
            get {
                return ResourceManager.GetString("PatientResultsAMRFlags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Pas de drapeaux.
        /// </summary>
        internal static string PatientResultsNoFlags {
            get {
                return ResourceManager.GetString("PatientResultsNoFlags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Patients.
        /// </summary>
        internal static string Patients {
            get {
                return ResourceManager.GetString("Patients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Recherche patient.
        /// </summary>
        internal static string PatientSearch {
            get {
                return ResourceManager.GetString("PatientSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Test : patient.
        /// </summary>
        internal static string PatientTest {
            get {
                return ResourceManager.GetString("PatientTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rapport liste des tests patient.
        /// </summary>
        internal static string PatientTestListReport {
            get {
                return ResourceManager.GetString("PatientTestListReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Dossier_test_patient.
        /// </summary>
        internal static string PatientTestRecord {
            get {
                return ResourceManager.GetString("PatientTestRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Rapport du test du patient.
        /// </summary>
        internal static string PatientTestReport {
            get {
                return ResourceManager.GetString("PatientTestReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Tests patient.
        /// </summary>
        internal static string PatientTestsEmail {
            get {
                return ResourceManager.GetString("PatientTestsEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Test-patient.
        /// </summary>
        internal static string PatientTestSettings {
            get {
                return ResourceManager.GetString("PatientTestSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Période depuis la dernière mise à jour du patient.
        /// </summary>
        internal static string PatientUpdateTime {
            get {
                return ResourceManager.GetString("PatientUpdateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à PEAP.
        /// </summary>
        internal static string PEAP {
            get {
                return ResourceManager.GetString("PEAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Administratif.
        /// </summary>
        internal static string Pegasus_Factory_Administrative {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Administrative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Dosage.
        /// </summary>
        internal static string Pegasus_Factory_Analyte {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Analyte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Test de contrôle.
        /// </summary>
        internal static string Pegasus_Factory_ControlTest {
            get {
                return ResourceManager.GetString("Pegasus_Factory_ControlTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Paramètres généraux.
        /// </summary>
        internal static string Pegasus_Factory_GeneralSettings {
            get {
                return ResourceManager.GetString("Pegasus_Factory_GeneralSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Opérateur.
        /// </summary>
        internal static string Pegasus_Factory_Operator {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Test du patient.
        /// </summary>
        internal static string Pegasus_Factory_PatientTest {
            get {
                return ResourceManager.GetString("Pegasus_Factory_PatientTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée semblable à Profil.
        /// </summary>
        internal static string Pegasus_Factory_Profile {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Profile", resourceCulture);
            }
        }
    }
}
