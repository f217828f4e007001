-- Permissions of table [dmsreason]: the roles get no grants beyond their membership.
SELECT ''
