-- Permissions of table [jcline]: the roles get no grants beyond their membership.
SELECT ''
