namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// How a node-locked licence was activated, as the library's GetActivationMethod reports it.
    /// </summary>
    public enum ActivationMethods
    {
        UnlockingKey = 0,
        InternetActivated = 1,
        LicenceCertificate = 2
    }
}
