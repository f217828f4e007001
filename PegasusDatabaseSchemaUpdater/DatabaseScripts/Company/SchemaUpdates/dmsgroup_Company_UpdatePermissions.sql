-- Permissions of table [dmsgroup]: the roles get no grants beyond their membership.
SELECT ''
