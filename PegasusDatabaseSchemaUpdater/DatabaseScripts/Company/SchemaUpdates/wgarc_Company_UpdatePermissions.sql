-- Permissions of table [wgarc]: the roles get no grants beyond their membership.
SELECT ''
