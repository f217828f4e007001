-- Permissions of table [wp32tr]: the roles get no grants beyond their membership.
SELECT ''
