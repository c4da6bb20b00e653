/*
 * Declares an empty internal class, visible only within its own assembly.
 */
namespace eService.Model.Response
{
    class GenericResponse
    {
    }
}
