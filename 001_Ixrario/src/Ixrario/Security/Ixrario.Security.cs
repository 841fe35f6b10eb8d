/*
 * Declares IAccount: settable properties for an account's number, names, role, paging, timeout,
 * purview, language and untyped State.
 */
namespace Ixrario.Security
{
    public interface IAccount
    {
        int Number { get; set; }
        string NickName { get; set; }
        string TrueName { get; set; }
        int RoleId { get; set; }
        string RoleName { get; set; }
        int PageSize { get; set; }
        int Timeout { get; set; }
        string Purview { get; set; }
        string Language { get; set; }
        object State { get; set; }
    }
}
