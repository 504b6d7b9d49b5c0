/*
 * Handler signature for schema validation events, taking the sender and the error details.
 */
namespace Newtonsoft.Json.Schema
{
	public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
