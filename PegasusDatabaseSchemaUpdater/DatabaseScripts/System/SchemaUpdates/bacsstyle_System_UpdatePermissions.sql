-- Permissions of table [bacsstyle]: the roles get no grants beyond their membership.
SELECT ''
