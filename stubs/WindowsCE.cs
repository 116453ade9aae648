// Stand-in for the handheld's Microsoft.WindowsCE.Forms: src/b4p_.cs only imports it.
namespace Microsoft.WindowsCE.Forms {
}
