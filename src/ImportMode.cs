// Where the add_html_* commands of a template put their HTML (the four radio buttons of the code-insert page).
internal enum ImportMode : int
{
	AfterOpeningTag = 0,
	BeforeOpeningTag = 1,
	AfterClosingTag = 2,
	BeforeClosingTag = 3,
}
