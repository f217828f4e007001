-- Permissions of table [jbhead]: the roles get no grants beyond their membership.
SELECT ''
