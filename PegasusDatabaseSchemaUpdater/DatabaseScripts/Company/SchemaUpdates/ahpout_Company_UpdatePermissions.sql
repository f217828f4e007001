-- Permissions of table [ahpout]: the roles get no grants beyond their membership.
SELECT ''
