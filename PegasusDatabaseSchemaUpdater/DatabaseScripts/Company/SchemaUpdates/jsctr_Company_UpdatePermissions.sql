-- Permissions of table [jsctr]: the roles get no grants beyond their membership.
SELECT ''
